using UnityEngine;


namespace net.evtanex.Singleton
{
	/// <summary>
	/// Singleton base - defines features of standard singleton
	/// </summary>
	public abstract class SingletonBase : MonoBehaviour
	{
		#region abstract method
		/// <summary>
		/// When elected, init singleton
		/// </summary>
		public abstract void Elect();
		#endregion
	}
}
