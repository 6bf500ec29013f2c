using System.Collections.Generic;
using UnityEngine;

namespace Utility.JobSystem
{
	/// <summary>
	/// Runs every Job as a coroutine on a hidden object that lives across scenes; the first use of
	/// Instance creates it.
	/// </summary>
	public class JobManager : MonoBehaviour
	{
		static JobManager _instance;

		public static JobManager Instance {
			get {
				if (_instance == null) {
					GameObject go = new GameObject ("JobManager");
					DontDestroyOnLoad (go);
					_instance = go.AddComponent<JobManager> ();
				}
				return _instance;
			}
		}

		List<Job> _jobs = new List<Job> ();

		internal void Run (Job job)
		{
			_jobs.Add (job);
			StartCoroutine (job.DoWork ());
		}

		internal void Done (Job job)
		{
			_jobs.Remove (job);
		}

		/// <summary>
		/// Kills every job that is still running.
		/// </summary>
		public void StopAllJob ()
		{
			foreach (Job job in _jobs.ToArray ()) {
				job.KillJob ();
			}
		}
	}
}
