/*
 * Inspector-editable lists pairing each multiplayer level prefab with its skybox material.
 */
using UnityEngine;

[System.Serializable]
public class MultiPlayerWorlds
{
	public GameObject Level;
	public Material SkyBox;
}
	
	[System.Serializable]
public class MultiPlayerPackage
{
	public MultiPlayerWorlds[] Levels;
}
