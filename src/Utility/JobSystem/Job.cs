using System.Collections;

namespace Utility.JobSystem
{
	/// <summary>
	/// A coroutine run by JobManager on the engine loop. It starts at once (up to its first
	/// yield). KillJob ends it at its next step; PauseJob holds it before its next step until
	/// UnPauseJob.
	/// </summary>
	public class Job
	{
		IEnumerator _coroutine;

		bool _running;

		bool _paused;

		Job (IEnumerator coroutine)
		{
			_coroutine = coroutine;
		}

		public static Job Make (IEnumerator coroutine)
		{
			Job job = new Job (coroutine);
			job._running = true;
			JobManager.Instance.Run (job);
			return job;
		}

		public void KillJob ()
		{
			_running = false;
			_paused = false;
		}

		public void PauseJob ()
		{
			_paused = true;
		}

		public void UnPauseJob ()
		{
			_paused = false;
		}

		internal IEnumerator DoWork ()
		{
			while (_running) {
				if (_paused) {
					yield return null;
				} else if (_coroutine.MoveNext ()) {
					yield return _coroutine.Current;
				} else {
					_running = false;
				}
			}
			JobManager.Instance.Done (this);
		}
	}
}
