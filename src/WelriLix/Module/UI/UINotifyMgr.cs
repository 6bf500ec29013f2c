/*
 * Wraps NotifyMgr's listener API and records which event name each delegate was registered under,
 * so a delegate can be removed by itself alone. Register adds the delegate both to a local
 * dictionary and to NotifyMgr. Remove looks up the stored name to call NotifyMgr.RemoveListener.
 * Broadcast forwards straight to NotifyMgr without using these dictionaries. Lookups use delegate
 * equality, so a fresh delegate made from the same method and target matches the stored one.
 */
using System.Collections.Generic;
using System;
using WelriLix.Util.Notify;
using UnityEngine;

namespace WelriLix.Module.UI {
	//消息封装类，适用于客户端

	public static class UINotifyMgr
	{
		/// <summary>
		/// Maps parameterless handlers to their event name.
		/// </summary>
		static Dictionary<Action,string> eventDict = new Dictionary<Action,string>();

		/// <summary>
		/// Holds one Dictionary of handler to event name for each delegate shape, stored as object.
		/// One-parameter dictionaries are keyed by typeof(T), for example typeof(int). Two- and
		/// three-parameter ones are keyed by typeof(Action&lt;T,U&gt;) or
		/// typeof(Action&lt;T,U,W&gt;). Every lookup below must use the matching key form.
		/// </summary>
		static Dictionary<Type,object> eventDictAll = new Dictionary<Type, object> ();

		/// <summary>
		/// Multicast of one LogDict variant per type combination, which Log uses to print every
		/// typed dictionary.
		/// </summary>
		static Action eventLog;

		public static bool Contain(Type evt){
			return eventDictAll.ContainsKey (evt);
		}

		public static bool Contain(Action evt){
			return eventDict.ContainsKey (evt);
		}

		/// <summary>
		/// Creates a type's dictionary only once and hooks its logger at the same time, so eventLog
		/// gets no duplicates.
		/// </summary>
		static void AddDict<T>(){
			if (eventDictAll.ContainsKey (typeof(T))) {
				return;
			}
			eventDictAll.Add (typeof(T), new Dictionary<Action<T>, string> ());
			eventLog += LogDict<T>;
		}

		static void AddDict<T,U>(){
			Type t = typeof(Action<T,U>);
			if (eventDictAll.ContainsKey (t)) {
				return;
			}
			eventDictAll.Add (t, new Dictionary<Action<T,U>, string> ());
			eventLog += LogDict<T,U>;
		}

		static void AddDict<T,U,W>(){
			Type t = typeof(Action<T,U,W>);
			if (eventDictAll.ContainsKey (t)) {
				return;
			}
			eventDictAll.Add (t, new Dictionary<Action<T,U,W>, string> ());
			eventLog += LogDict<T,U,W>;
		}

		static Dictionary<Action<T>,string>  GetDict<T>(){
			object dict = null;
			eventDictAll.TryGetValue (typeof(T), out dict);
			return dict as Dictionary<Action<T>,string>;
		}

		static Dictionary<Action<T,U>,string>  GetDict<T,U>(){
			object dict = null;
			eventDictAll.TryGetValue (typeof(Action<T,U>), out dict);
			return dict as Dictionary<Action<T,U>,string>;
		}

		static Dictionary<Action<T,U,W>,string> GetDict<T,U,W>(){
			object dict = null;
			eventDictAll.TryGetValue (typeof(Action<T,U,W>), out dict);
			return dict as Dictionary<Action<T,U,W>,string>;
		}

		static void LogDict<T>(){
			if (eventDictAll.ContainsKey (typeof(T))) {
				foreach(KeyValuePair<Action<T>,string> pair in GetDict<T>()){
					// Prints as Event:"name" => "target method", with the event name first.
					Debug.Log(string.Format("Event:\"{1}\" => \"{0} {2}\"",pair.Key.Target.ToString(),pair.Value,pair.Key.Method.ToString()));
				}
			}
		}

		static void LogDict<T,U>(){
			if (eventDictAll.ContainsKey (typeof(Action<T,U>))) {
				foreach(KeyValuePair<Action<T,U>,string> pair in GetDict<T,U>()){
					Debug.Log(string.Format("Event:\"{1}\" => \"{0} {2}\"",pair.Key.Target.ToString(),pair.Value,pair.Key.Method.ToString()));
				}
			}
		}

		static void LogDict<T,U,W>(){
			if (eventDictAll.ContainsKey (typeof(Action<T,U,W>))) {
				foreach(KeyValuePair<Action<T,U,W>,string> pair in GetDict<T,U,W>()){
					Debug.Log(string.Format("Event:\"{1}\" => \"{0} {2}\"",pair.Key.Target.ToString(),pair.Value,pair.Key.Method.ToString()));
				}
			}
		}

		public static  void Broadcast(string eventName){
			WelriLix.Util.Notify.NotifyMgr.Broadcast (eventName);


		}

		public static void Broadcast<T>(string eventName,T param){

			WelriLix.Util.Notify.NotifyMgr.Broadcast(eventName,param);

		}

		public static void Broadcast<T,U>(string eventName,T param1,U param2){
			WelriLix.Util.Notify.NotifyMgr.Broadcast(eventName,param1,param2);
		}

		public static void Broadcast<T,U,W>(string eventName,T param1,U param2,W param3){

			WelriLix.Util.Notify.NotifyMgr.Broadcast(eventName,param1,param2,param3);
		}

		/// <summary>
		/// A delegate already present is rejected with an error, so one parameterless handler maps
		/// to exactly one event name.
		/// </summary>
		public static void Register(Action fun, string eventName){
			if (eventDict.ContainsKey (fun)) {
				Debug.LogError (string.Format( "one method: {0} should't register to another notify: {1}",fun.Method.ToString(),eventName));
			} else {
				eventDict [fun] = eventName;
				WelriLix.Util.Notify.NotifyMgr.AddListener(eventName,fun);
			}
		}

		public static void Register<T>(Action<T> fun, string eventName){

			if (!eventDictAll.ContainsKey (typeof(T))) {
				AddDict<T>();
			}
		
			Dictionary<Action<T>,string> dict =  eventDictAll [typeof(T)] as Dictionary<Action<T>,string>;
			// Unlike the parameterless overload, an existing entry is overwritten instead of
			// rejected. Remove later uses the most recent event name.
			dict[fun] = eventName;

			WelriLix.Util.Notify.NotifyMgr.AddListener(eventName,fun);

		}

		public static void Register<T,U>(Action<T,U> fun, string eventName){
			Type t = typeof(Action<T,U>);
			if (!eventDictAll.ContainsKey (t)) {
				AddDict<T,U>();
			}
			
			Dictionary<Action<T,U>,string> dict =  eventDictAll [t] as Dictionary<Action<T,U>,string>;
			dict [fun] = eventName;

			WelriLix.Util.Notify.NotifyMgr.AddListener(eventName,fun);

		}

		public static void Register<T,U,W>(Action<T,U,W> fun, string eventName){
			Type t = typeof(Action<T,U,W>);
			if (!eventDictAll.ContainsKey (t)) {
				AddDict<T,U,W>();
			}
			
			Dictionary<Action<T,U,W>,string> dict =  eventDictAll [t] as Dictionary<Action<T,U,W>,string>;
			dict [fun] = eventName;

			WelriLix.Util.Notify.NotifyMgr.AddListener(eventName,fun);
		}

		public static void Remove(Action fun){
			if (fun == null) {
				return;
			}
			if(eventDict.ContainsKey(fun)){
				WelriLix.Util.Notify.NotifyMgr.RemoveListener(eventDict[fun],fun);
				eventDict.Remove(fun);
			} else {
				// Handlers on static methods have a null Target, so they are not reported.
				if(fun.Target != null && fun.Method != null){
					Debug.LogWarning("event listener has been removed [func]"+fun.Target.ToString() + "::" + fun.Method.ToString());
				}
			}
		}
		
		public static void Remove<T>(Action<T> fun){
			if (fun == null) {
				return;
			}
			// If nothing of this type was ever registered, the call does nothing and logs no
			// warning.
			if (eventDictAll.ContainsKey (typeof(T))) {

				Dictionary<Action<T>,string> d = eventDictAll[typeof(T)] as Dictionary<Action<T>,string>;

				if (d.ContainsKey (fun)) {
					WelriLix.Util.Notify.NotifyMgr.RemoveListener<T>(d[fun],fun);
					d.Remove (fun);
				}else {
					if(fun.Target != null && fun.Method != null){
						Debug.LogWarning("event listener has been removed [func]"+fun.Target.ToString() + "::" + fun.Method.ToString());
					}
				}
			}
		}
		
		public static void Remove<T,U>(Action<T,U> fun){
			if (fun == null) {
				return;
			}
			if (eventDictAll.ContainsKey (typeof(Action<T,U>))) {
				
				Dictionary<Action<T,U>,string> d = eventDictAll[typeof(Action<T,U>)] as Dictionary<Action<T,U>,string>;
				
				if (d.ContainsKey (fun)) {
					WelriLix.Util.Notify.NotifyMgr.RemoveListener<T,U>(d[fun],fun);
					d.Remove (fun);
				}else {
					if(fun.Target != null && fun.Method != null){
						Debug.LogWarning("event listener has been removed [func]"+fun.Target.ToString() + "::" + fun.Method.ToString());
					}
				}
			}
		}
		
		public static void Remove<T,U,W>(Action<T,U,W> fun){
			if (fun == null) {
				return;
			}
			if (eventDictAll.ContainsKey (typeof(Action<T,U,W>))) {
				
				Dictionary<Action<T,U,W>,string> d = eventDictAll[typeof(Action<T,U,W>)] as Dictionary<Action<T,U,W>,string>;
				
				if (d.ContainsKey (fun)) {
					WelriLix.Util.Notify.NotifyMgr.RemoveListener<T,U,W>(d[fun],fun);
					d.Remove (fun);
				}else {
					if(fun.Target != null && fun.Method != null){
						Debug.LogWarning("event listener has been removed [fun]"+fun.Target.ToString() + "::" + fun.Method.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Prints the parameterless entries first, then each typed dictionary through eventLog.
		/// </summary>
		public static void Log(){
			foreach(KeyValuePair<Action,string> pair in eventDict){
				Debug.Log(string.Format("Event:\"{1}\" => \"{0} {2}\"",pair.Key.Target.ToString(),pair.Value,pair.Key.Method.ToString()));
			}
			if (eventLog != null) {
				eventLog();
			}
		}
	}


}
