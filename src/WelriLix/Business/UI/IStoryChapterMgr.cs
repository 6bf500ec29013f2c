/*
 * Declares a story chapter manager that is updated with progress counts, a chapter id and an
 * optional callback.
 */
using System;

namespace WelriLix.Business.UI
{
	public interface IStoryChapterMgr
	{
		void OnUpdate(int curServerFinish, int cutClientFinish, int max, int chapterID, Action callback = null);

		void ReplayAllAnims();

		void StopAll();

		void OnEnd();
	}
}
