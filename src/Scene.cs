/*
 * Scene-level music hook: updateMusic finds the foreGround object and ensures it has a
 * MusicManager; resetMusic, which needs updateMusic to have found one, restarts the music and
 * calls AppDelegate.battleStartSet.
 */
using UnityEngine;
using System.Collections;

public class Scene : MonoBehaviour
{

    MusicManager musicManager;

    public void updateMusic()
    {
        GameObject foreGround = GameObject.Find("foreGround");
        if (foreGround != null)
        {
            musicManager = foreGround.GetComponent<MusicManager>();
            if (musicManager == null) {
                musicManager = foreGround.AddComponent<MusicManager>();
            }
        }
    }

    public void resetMusic()
    {
        musicManager.resetMusic();
		AppDelegate.battleStartSet();
    }

	public IEnumerator loadAbd()
	{
		yield return null;
	}

}
