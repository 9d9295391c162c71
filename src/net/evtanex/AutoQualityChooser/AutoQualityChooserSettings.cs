/*
 * Serializable tuning values for automatic quality selection, so Unity can edit them in the
 * inspector and save them with the object.
 */
using UnityEngine;

using System;

namespace net.evtanex.AutoQualityChooser
{
	[Serializable]
	public class AutoQualityChooserSettings
	{
		public bool disableAfterManualQualityChange = true;
		public bool forceBestQualityOnStart = true;
		public float minAcceptableFramerate = 20.0f;
		public int timeBeforeQualityDowngrade = 5;
	}
}
