using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's messaging. Scripts register under a name, and each notification posted under that
/// name reaches them through SendMessage on their method of the same name. The center lives on a
/// GameObject of its own, so a new scene gets a new one.
/// </summary>
public class NotificationCenter : MonoBehaviour {

		private static NotificationCenter defaultCenter;
		private Dictionary<string, List<Component>> observadores = new Dictionary<string, List<Component>>();

		public static NotificationCenter DefaultCenter () {
				if (!defaultCenter) {
						defaultCenter = new GameObject("Default Notification Center").AddComponent<NotificationCenter>();
				}
				return defaultCenter;
		}

		public void AddObserver (Component observer, string name) {
				if (!observadores.ContainsKey(name)) {
						observadores[name] = new List<Component>();
				}
				observadores[name].Add(observer);
		}

		public void PostNotification (Component sender, string name, object data) {
				if (!observadores.ContainsKey(name)) {
						return;
				}
				Notification notificacion = new Notification(sender, name, data);
				foreach (Component observer in observadores[name].ToArray()) {
						observer.SendMessage(name, notificacion);
				}
		}
}

public class Notification {

		public Component sender;
		public string name;
		public object data;

		public Notification (Component sender, string name, object data) {
				this.sender = sender;
				this.name = name;
				this.data = data;
		}
}
