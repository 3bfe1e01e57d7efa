/*
 * Spawns afterimage copies of a character's skinned meshes, either once or repeatedly over a time
 * window. GhostOnce bakes each skinned renderer listed in the sibling CharacterConfigDataDesc into
 * a standalone mesh object at its current pose and hands that object to a
 * CharacterGhostEffectController. Ghost starts AutoGhostProcess, which runs AutoCreateGhost as a
 * spawn loop and, after the total time, stops every coroutine on this component and disables it;
 * StopGhost ends the same cycle early. Nothing happens unless RenderQualityManager reports the
 * high level.
 */
using UnityEngine;
using System.Collections;

public class CharacterGhostEffectHelper : MonoBehaviour
{
	/// <summary>
	/// Each call creates one new GameObject and one new Mesh for every non-null skin renderer;
	/// nothing in this class destroys them afterwards.
	/// </summary>
	public void GhostOnce(Color _ghostColor, float _delayTime, float _keepTime, float _fadeInTime)
	{
		if(RenderQualityManager.IsHighLevel() == false)
		{
			return;
		}
		
		CharacterConfigDataDesc configDesc = GetComponent<CharacterConfigDataDesc>();
		if(configDesc == null)
		{
			return;
		}
		
		if(configDesc.SkinRenders == null)
		{
			return;
		}
		
		if(configDesc.SkinRenders.Length > 0)
		{
			for(int i = 0; i < configDesc.SkinRenders.Length; i++)
			{
				if(configDesc.SkinRenders[i] == null)
				{
					continue;
				}
				
				GameObject ghostObject = new GameObject();
				MeshFilter ghostMeshFilter = ghostObject.AddComponent<MeshFilter>();
				Mesh bakedMesh = new Mesh();
				// BakeMesh snapshots the skinned pose of this frame, so the ghost holds the
				// animation still at the moment of the call.
				configDesc.SkinRenders[i].BakeMesh(bakedMesh);
				ghostMeshFilter.mesh = bakedMesh;
				
				MeshRenderer ghostMeshRenderer = ghostObject.AddComponent<MeshRenderer>();
				ghostObject.transform.rotation = configDesc.SkinRenders[i].transform.rotation;
				ghostObject.transform.position = configDesc.SkinRenders[i].transform.position;
				ghostMeshRenderer.materials = configDesc.SkinRenders[i].materials;
				ghostMeshRenderer.castShadows = false;
				ghostMeshRenderer.receiveShadows = false;
				
				// A GameObject created a few lines above has only a Transform, MeshFilter and
				// MeshRenderer, so the AddComponent branch is the one that runs.
				CharacterGhostEffectController ghostController = ghostObject.GetComponent<CharacterGhostEffectController>();
				if(ghostController == null)
				{
					ghostController = ghostObject.AddComponent<CharacterGhostEffectController>();
				}
				
				ghostController.MeshRender = ghostMeshRenderer;
				ghostController.Ghost(_ghostColor, _delayTime, _keepTime, _fadeInTime);
			}
		}
	}
	
	public void Ghost(Color _ghostColor, float _totalTime, float _tickerTime, float _delayTime, float _keepTime, float _fadeInTime)
	{
		if(RenderQualityManager.IsHighLevel() == false)
		{
			return;
		}
		
		CharacterConfigDataDesc configDesc = gameObject.GetComponent<CharacterConfigDataDesc>();
		if(configDesc == null)
		{
			return;
		}
		
		if(gameObject.activeSelf == false)
		{
			return;
		}
		
		if(enabled == false)
		{
			enabled = true;
		}
		
		// Clamping keeps the run between 0.2 and 10 seconds and the spawn interval between 0.01
		// and 10 seconds; a total of 0 becomes 0.2 and a tick of 0 becomes 0.01. With a total of
		// 0.5 and a tick of 0.1, roughly six ghosts appear.
		_totalTime = Mathf.Clamp(_totalTime, 0.2f, 10f);
		_tickerTime = Mathf.Clamp(_tickerTime, 0.01f, 10f);
		
		// A second call during a run starts a parallel process, and whichever process reaches its
		// total time first stops both, because StopAllCoroutines covers every coroutine on this
		// component.
		StartCoroutine(AutoGhostProcess(_ghostColor, _totalTime, _tickerTime, _delayTime, _keepTime, _fadeInTime));
	}
	
	public void StopGhost()
	{
		if(enabled == true)
		{
			StopAllCoroutines();
			enabled = false;
		}
	}
	
	private IEnumerator AutoGhostProcess(Color _ghostColor, float _totalTime, float _tickerTime, float _delayTime, float _keepTime, float _fadeInTime)
	{
		StartCoroutine(AutoCreateGhost(_ghostColor, _tickerTime, _delayTime, _keepTime, _fadeInTime));
		
		yield return new WaitForSeconds(_totalTime);
		
		// StopAllCoroutines also ends AutoCreateGhost and this coroutine itself; disabling the
		// component is what StopGhost checks to know whether a run is still active.
		StopAllCoroutines();
		enabled = false;
	}
	
	private IEnumerator AutoCreateGhost(Color _ghostColor, float _tickerTime, float _delayTime, float _keepTime, float _fadeInTime)
	{
		// The first ghost appears at once, then one more after every _tickerTime seconds, and the
		// loop only ends when it is stopped from outside.
		GhostOnce(_ghostColor, _delayTime, _keepTime, _fadeInTime);
		
		while(true)
		{
			yield return new WaitForSeconds(_tickerTime);
			GhostOnce(_ghostColor, _delayTime, _keepTime, _fadeInTime);
		}
	}
}
