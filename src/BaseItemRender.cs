/*
 * A list item that holds its bound data object and its position index.
 */
using UnityEngine;

public abstract class BaseItemRender : MonoBehaviour
{
	public object data;
	public int index;
	
	public virtual void updateData(object data)
	{
		this.data = data;
	}
}
