/*
 * Only finds and caches the scene's GameManager at Start.
 */
using UnityEngine;

public class AlienTrigger12 : MonoBehaviour
{

	GameManager gm;
	
	void Start ()
	{
		gm = FindObjectOfType(typeof(GameManager)) as GameManager;
	}
}
