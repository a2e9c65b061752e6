/*
 * Names a hero's spine as "skeleton" plus its id, so id 5 gives "skeleton5", and holds its model.
 */
using UnityEngine;

public class HeroModelItemVo
{
    public string spineName;
    public GameObject goModel;
    public int id;

    public HeroModelItemVo(int id)
    {
        this.id = id;
        spineName = "skeleton" + id;
    }
}
