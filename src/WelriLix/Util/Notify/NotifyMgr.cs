using System;
using System.Collections.Generic;

namespace WelriLix.Util.Notify {
	//消息中心：按事件名分发，支持0-3个参数

	public static class NotifyMgr
	{
		/// <summary>
		/// Listeners per event name, in the order they were added, the UI's after the others. A broadcast
		/// calls those whose signature takes the broadcast's arguments.
		/// </summary>
		static Dictionary<string,List<Delegate>> listeners = new Dictionary<string, List<Delegate>> ();

		static void Add(string eventName, Delegate fun){
			if (fun == null) {
				return;
			}
			List<Delegate> lst;
			if (!listeners.TryGetValue (eventName, out lst)) {
				lst = new List<Delegate> ();
				listeners.Add (eventName, lst);
			}
			// The game's systems take an event before the panels that show what they hold: a UI listener
			// (of the UI's own namespaces) goes last, any other before the first UI listener.
			int ui = IsUI (fun) ? -1 : lst.FindIndex (IsUI);
			lst.Insert (ui < 0 ? lst.Count : ui, fun);
		}

		static bool IsUI(Delegate fun){
			string ns = fun.Method.DeclaringType == null ? null : fun.Method.DeclaringType.Namespace;
			return ns != null && ns.StartsWith ("WelriLix.Business.UI");
		}

		static void Remove(string eventName, Delegate fun){
			List<Delegate> lst;
			if (fun == null || !listeners.TryGetValue (eventName, out lst)) {
				return;
			}
			int idx = lst.LastIndexOf (fun);
			if (idx >= 0) {
				lst.RemoveAt (idx);
			}
			if (lst.Count == 0) {
				listeners.Remove (eventName);
			}
		}

		/// <summary>
		/// A copy is walked, so a listener may add or remove listeners while the event runs.
		/// </summary>
		static Delegate[] Get(string eventName){
			List<Delegate> lst;
			if (eventName == null || !listeners.TryGetValue (eventName, out lst)) {
				return null;
			}
			return lst.ToArray ();
		}

		public static void AddListener(string eventName, Action fun){
			Add (eventName, fun);
		}

		public static void AddListener<T>(string eventName, Action<T> fun){
			Add (eventName, fun);
		}

		public static void AddListener<T,U>(string eventName, Action<T,U> fun){
			Add (eventName, fun);
		}

		public static void AddListener<T,U,W>(string eventName, Action<T,U,W> fun){
			Add (eventName, fun);
		}

		public static void RemoveListener(string eventName, Action fun){
			Remove (eventName, fun);
		}

		public static void RemoveListener<T>(string eventName, Action<T> fun){
			Remove (eventName, fun);
		}

		public static void RemoveListener<T,U>(string eventName, Action<T,U> fun){
			Remove (eventName, fun);
		}

		public static void RemoveListener<T,U,W>(string eventName, Action<T,U,W> fun){
			Remove (eventName, fun);
		}

		public static void Broadcast(string eventName){
			Delegate[] arr = Get (eventName);
			if (arr == null) {
				return;
			}
			foreach (Delegate d in arr) {
				Action fun = d as Action;
				if (fun != null) {
					fun ();
				}
			}
		}

		public static void Broadcast<T>(string eventName, T param){
			Delegate[] arr = Get (eventName);
			if (arr == null) {
				return;
			}
			foreach (Delegate d in arr) {
				Action<T> fun = d as Action<T>;
				if (fun != null) {
					fun (param);
				}
			}
		}

		public static void Broadcast<T,U>(string eventName, T param1, U param2){
			Delegate[] arr = Get (eventName);
			if (arr == null) {
				return;
			}
			foreach (Delegate d in arr) {
				Action<T,U> fun = d as Action<T,U>;
				if (fun != null) {
					fun (param1, param2);
				}
			}
		}

		public static void Broadcast<T,U,W>(string eventName, T param1, U param2, W param3){
			Delegate[] arr = Get (eventName);
			if (arr == null) {
				return;
			}
			foreach (Delegate d in arr) {
				Action<T,U,W> fun = d as Action<T,U,W>;
				if (fun != null) {
					fun (param1, param2, param3);
				}
			}
		}
	}
}
