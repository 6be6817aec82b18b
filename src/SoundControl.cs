/*
 * Holds a single static flag, On, that starts true.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour 
{
	public static bool On = true;
}
