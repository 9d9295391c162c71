using UnityEngine;
using net.evtanex.Singleton;

namespace net.evtanex.AutoQualityChooser
{
	/// <summary>
	/// Holds the frame-rate limits that quality-dependent effects read.
	/// </summary>
	public class AutoQualityChooser : SingletonBase
	{
		public AutoQualityChooserSettings settings = new AutoQualityChooserSettings();

		public override void Elect()
		{
		}
	}
}
