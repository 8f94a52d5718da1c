/*
 * Base for skinned UI: Awake calls the virtual OnSkinUI once, which subclasses override to apply
 * skinData; ExecuteInEditMode makes this also run in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class FlexibleUI : MonoBehaviour
{
	public FlexibleUIData skinData;

	protected virtual void OnSkinUI()
	{

	}

	protected virtual void Awake()
	{
		OnSkinUI();
	}

	protected virtual void Update()
	{

	}
}
