/*
 * Event data that carries one Quest, exposed read-only through the quest property.
 */
using UnityEngine;
using System;

namespace GameSystem
{
	public class QuestEventArgs : EventArgs
	{
        private Quest _quest;

		public QuestEventArgs(Quest q)
		{
            _quest = q;
		}

        public Quest quest
        {
            get
            {
                return _quest;
            }
        }
	}

}
