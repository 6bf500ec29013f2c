/*
 * Runtime driver for one character. Run starts a job that keeps evaluating the assigned
 * UAIController against this instance, and Stop, Pause, Resume and Recycle control that job.
 * Memory entries live in the dictionary of the character's AI manager, so Chara must be set before
 * any memory call and Controller before Run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;
using GameSystem;

namespace AISystem
{
	public class UAIControllerInst : GameComponent
	{
		UAIController _controller;
		Character _chara;

		bool _isRunning;
		bool _isPaused;

		Job controllerJob;

		#region PROPERTIES
		public UAIController Controller
		{
			get { return _controller; }
			set { _controller = value; }
		}

		public Character Chara
		{
			get { return _chara; }
			set { _chara = value; }
		}

		public bool IsRunning
		{
			get { return _isRunning; }
			set { _isRunning = value; }
		}

		public bool IsPaused
		{
			get { return _isPaused; }
			set { _isPaused = value; }
		}

		public Dictionary<AIMemoryType, AIMemory> Memories
		{
			get { return Chara.AIMgr.Memories; }
		}
		#endregion

		public virtual void Run()
		{
			IsRunning = true;
			// Only one job is made per instance; calling Run again while a job exists just keeps
			// IsRunning true.
			if (controllerJob == null)
			{
				controllerJob = Job.Make(RunJob());
			}
		}

		public virtual void Stop()
		{
			IsRunning = false;
			if (controllerJob != null)
			{
				controllerJob.KillJob();
				controllerJob = null;
			}
		}

		public virtual void Pause()
		{
			IsPaused = true;
			if (controllerJob != null)
			{
				controllerJob.PauseJob();
			}
		}

		public virtual void Resume()
		{
			IsPaused = false;
			if (controllerJob != null)
			{
				controllerJob.UnPauseJob();
			}
		}

		public override void Recycle()
		{
			IsRunning = false;
			IsPaused = false;
			if (controllerJob != null)
			{
				controllerJob.KillJob();
				controllerJob = null;
			}
			Controller = null;

			base.Recycle();
		}

		IEnumerator RunJob()
		{
			// Setting IsRunning to false ends the loop after the current pass, and the job
			// reference is cleared so that a later Run makes a new job.
			while (IsRunning)
			{
				Controller.Run(this);
				yield return null;
			}
			controllerJob = null;
		}

		public void Memorize(AIMemoryType memType, object memory)
		{
			AIMemory mem = null;
			// The first Memorize for a type creates and stores its memory object; later calls
			// reuse that object and pass the new value to Remember.
			if (!Memories.ContainsKey(memType))
			{
				mem = AIMemory.CreateInstance(memType);
				Memories.Add(memType, mem);
			}

			mem = Memories[memType];
			mem.Remember(memory);
		}

		public AIMemory GetMemory(AIMemoryType memType)
		{
			if (Memories.ContainsKey(memType))
			{
				return Memories[memType];
			}
			return null;
		}

		public T GetMemory<T>(AIMemoryType memType) where T : AIMemory
		{
			// Gives null when no memory of that type exists or when the stored memory is not a T.
			return GetMemory(memType) as T;
		}
	}
}
