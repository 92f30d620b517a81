/*
 * Hooks into PlayerManager at start: Start marks the editor's localization as done, and once
 * allowContinue is set, Update has EnableNextButton wait five seconds and end a start fade-out
 * that is still running. LoadNextLevel reloads the editor level with 4 and logs the time around
 * it.
 */
using System.Collections;
using UnityEngine;

public class InitalizationErrorCatcher : MonoBehaviour
{
	public PlayerManager manager;
	public bool allowContinue;
	public bool didit = false;

	public void Awake()
	{
		manager = PlayerManager.Instance;
	}

	public void Start()
	{
		StartCoroutine(AnimateStartGame(1));
		manager.gameMasterEditor.editLocalization.isEditorLocalized = true;
	}

	public void Update()
	{
		if (allowContinue)
		{
			// didit makes the coroutine start only once, however long allowContinue stays true.
			if (!didit) StartCoroutine("EnableNextButton");
			didit = true;
		}
	}

	public void LoadNextLevel()
	{
		Messenger.Log("Before: LevelEditorReload" + Time.realtimeSinceStartup, MsgLevel.Progress);
		manager.gameMasterEditor.ReLoadLevel(4);
		Messenger.Log("After: LevelEditorReload" + Time.realtimeSinceStartup, MsgLevel.Progress);
	}

	public IEnumerator AnimateStartGame(float time)
	{
		yield return new WaitForSeconds(time);
		yield break;
	}

	public IEnumerator EnableNextButton()
	{
		yield return new WaitForSeconds(5);
		if (manager != null && manager.GetIsFadingOutFromStart()) manager.ToggleStartFadeOut(false);
		yield break;
	}
}
