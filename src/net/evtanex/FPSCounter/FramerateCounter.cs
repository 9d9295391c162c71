using UnityEngine;
using net.evtanex.Singleton;

namespace net.evtanex.FPSCounter
{
	/// <summary>
	/// Frames per second, measured over each second of unscaled time.
	/// </summary>
	public class FramerateCounter : SingletonBase
	{
		public float currentFrameRate;

		private int _frames;
		private float _time;

		public override void Elect()
		{
			_frames = 0;
			_time = 0;
		}

		void Update()
		{
			_frames++;
			_time += Time.unscaledDeltaTime;
			if (_time >= 1f)
			{
				currentFrameRate = _frames / _time;
				Elect();
			}
		}
	}
}
