// A stand-in for the Unity engine: objects, components and the transform hierarchy of one scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Gone(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !Gone(o);
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0f) => EngineLoop.Destroy(obj, t);
		public static T FindObjectOfType<T>() where T : Object =>
			EngineLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		// A copy of the original's hierarchy, its components' fields pointing at the copies.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c);
						var remapped = Remap(value, map);
						if (!ReferenceEquals(value, remapped)) f.SetValue(c, remapped);
					}
			return (T)map[original];
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
			if (value is not Object[] array || !array.Any(e => e is not null && map.ContainsKey(e))) return value;
			var remapped = (Object[])array.Clone();
			for (int i = 0; i < array.Length; i++) remapped[i] = (Object)Remap(array[i], map);
			return remapped;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.transform.GetType()) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			foreach (var c in source.components)
			{
				if (c is Transform t)
				{
					copy.transform.localScale = t.localScale;
					if (t is RectTransform r) ((RectTransform)copy.transform).Set(r);
					map[c] = copy.transform;
					continue;
				}
				// MemberwiseClone copies every field, private ones included, and shares lists and
				// non-Object arrays with the original. Unity's Instantiate copies through
				// serialization instead, so non-serialized fields start fresh and serialized lists
				// are duplicated.
				var cc = (Component)c.MemberwiseClone();
				cc.gameObject = copy;
				cc.Copied();
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform)
			{
				var cg = Copy(child.gameObject, map);
				cg.transform.SetParent(copy.transform, false);
				cg.transform.localPosition = child.localPosition;
				cg.transform.localRotation = child.localRotation;
			}
			return copy;
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// HOST: a UI object asks for a RectTransform in place of its Transform.
		public GameObject(string name = "GameObject", params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (var t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
			EngineLoop.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInParent<T>() => GetComponent<T>() is T c ? c : transform.parent == null ? default : transform.parent.gameObject.GetComponentInParent<T>();
		public T GetComponentInChildren<T>()
		{
			// The object's own component is returned even when the object is inactive, and
			// children are checked by activeSelf only. Unity's GetComponentInChildren returns
			// components from active objects only.
			if (GetComponent<T>() is T c) return c;
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf && child.gameObject.GetComponentInChildren<T>() is T found) return found;
			return default;
		}

		// HOST: what a scene file, or the editor, would put on the object.
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// HOST: what the physics, the mouse and animation events deliver, as Unity's SendMessage does.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no method receives is dropped silently here, whereas Unity's
			// SendMessage by default logs an error when there is no receiver.
			foreach (var c in components.OfType<MonoBehaviour>().ToArray()) EngineLoop.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => EngineLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
		internal virtual void Copied() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal override void Copied() => awoken = started = false;
		public void StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		Quaternion rotationHere = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation { get => rotationHere; set => rotationHere = value.Normalized(); }
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.Normalized();
		}
		Vector3 lossyScale => parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale);
		public Vector3 right => rotation * Vector3.right;
		public Transform parent { get => parentTransform; set => SetParent(value); }

		static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Unscale(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		Vector3 TransformPoint(Vector3 p) => position + rotation * Scale(lossyScale, p);
		Vector3 InverseTransformPoint(Vector3 p) => Unscale(Quaternion.Inverse(rotation) * (p - position), lossyScale);

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			Detach();
			parentTransform = p;
			p?.children.Add(this);
			if (!worldPositionStays) return;
			position = worldPosition;
			rotation = worldRotation;
			localScale = p == null ? worldScale : Unscale(worldScale, p.lossyScale);
		}

		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
		public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		internal void Detach() => parentTransform?.children.Remove(this);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, sizeDelta, anchorMin, anchorMax;
		internal void Set(RectTransform r) { anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta; anchorMin = r.anchorMin; anchorMax = r.anchorMax; }
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			// The camera and the rect's rotation and scale are ignored, and the result is always
			// true. Unity instead projects the point through the camera onto the rect's plane.
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}
}
