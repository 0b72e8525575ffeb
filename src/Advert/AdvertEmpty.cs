/*
 * Ad that reports itself loaded at once and closes straight away when shown, which triggers the
 * next load.
 */
using UnityEngine;
using UnityEngine.Events;

namespace xLib.Advert
{
	public class AdvertEmpty : AdvertBase
	{
		protected override void Load()
		{
			SetLoadedBase(true);
		}

		protected override void Show()
		{
			OnCloseBase();
		}
	}
}
