/*
 * Serializable inspector record that ties a GameObject to a transform property, a direction and a
 * multiplier.
 */
using UnityEngine;

[System.Serializable]
public class ObjectCustom
{
	public GameObject MainObject;
	public TransformProperty transformPropery;
	public Direction direction;
	[Range(-10f,10f)] 
	public float Multiply;
}
