/*
 * Requires one method, SetDefaultName, taking no arguments.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using RedDotKit;
using Newtonsoft.Json;

namespace ETModel
{
	public interface IUIBaseData
	{
		void SetDefaultName();
	}
}
