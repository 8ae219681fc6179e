// Stand-in for Unity's prefab and scene serialization. A prefab (Resources/<path>.prefab) or a scene is plain
// text: one line an object, `path/of/object: Component, Component`, with `member = value` lines indented under
// it. When it is built, references the inspector would hold are filled as Unity's editor leaves them (see
// Fill). Instantiate copies a tree with its serialized field values and points references inside the copy at
// the copy. Not the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Marks the NGUI and platform stand-in components, so that they are told apart from the game's own scripts.
	internal interface IStandIn { }

	internal static class Prefab
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static Dictionary<string, Type> componentTypes;

		internal static GameObject Template(string text, string name)
		{
			Engine.buildingAsset = true;
			try { return Build(text, name, true)[0]; }
			finally { Engine.buildingAsset = false; }
		}

		class Built
		{
			public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
			public readonly List<GameObject> roots = new List<GameObject>();
			public readonly HashSet<(object, FieldInfo)> set = new HashSet<(object, FieldInfo)>();
			public readonly List<Component> toFill = new List<Component>();
			public IEnumerable<GameObject> All() { return roots.SelectMany(Engine.Tree); }
		}

		internal static List<GameObject> Build(string text, string source, bool asset)
		{
			var b = new Built();
			var members = new List<(GameObject go, string line, int number)>();
			GameObject current = null;
			string[] lines = text.Replace("\r", "").Split('\n');
			for (int n = 0; n < lines.Length; n++)
			{
				string line = lines[n], trimmed = line.Trim();
				if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
				if (char.IsWhiteSpace(line[0]))
				{
					if (current == null) throw Error(source, n, "a member line before any object");
					members.Add((current, trimmed, n));
					continue;
				}
				int colon = line.IndexOf(':');
				if (colon < 0) throw Error(source, n, "expected 'path: Component, ...'");
				current = Object(b, line.Substring(0, colon).Trim());
				foreach (string typeName in line.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
				{
					Type type = ComponentType(typeName) ?? throw Error(source, n, "no component type " + typeName);
					if (type != typeof(Transform)) current.AddComponent(type);
				}
			}
			foreach (var (go, line, number) in members)
			{
				int eq = line.IndexOf('=');
				if (eq < 0) throw Error(source, number, "expected 'member = value'");
				try { SetMember(b, go, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()); }
				catch (Exception e) when (!(e is FormatException && e.Message.StartsWith(source))) { throw Error(source, number, e.Message); }
			}
			b.toFill.AddRange(b.All().SelectMany(g => g.comps).Where(IsScript));
			Fill(b);
			return b.roots;
		}

		static Exception Error(string source, int line, string what) { return new FormatException(source + ":" + (line + 1) + ": " + what); }

		static GameObject Object(Built b, string path)
		{
			if (b.objects.TryGetValue(path, out GameObject found)) return found;
			int slash = path.LastIndexOf('/');
			var go = new GameObject(path.Substring(slash + 1));
			if (slash < 0) b.roots.Add(go);
			else go.transform.SetParent(Object(b, path.Substring(0, slash)).transform, false);
			return b.objects[path] = go;
		}

		internal static Type ComponentType(string name)
		{
			if (componentTypes == null)
				componentTypes = typeof(Prefab).Assembly.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
					.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
			return componentTypes.TryGetValue(name, out Type t) ? t : null;
		}

		static bool IsScript(Component c) { return IsScriptType(c.GetType()); }
		static bool IsScriptType(Type t) { return typeof(MonoBehaviour).IsAssignableFrom(t) && t.Namespace == null && !typeof(IStandIn).IsAssignableFrom(t); }

		// ---- members ----
		static void SetMember(Built b, GameObject go, string name, string value)
		{
			switch (name)
			{
				case "active": go.activeFlag = bool.Parse(value); return;
				case "tag": go.tag = value; return;
				case "layer": go.layer = int.TryParse(value, out int l) ? l : LayerMask.NameToLayer(value); return;
				case "localPosition": go.transform.localPosition = (Vector3)Convert(b, value, typeof(Vector3)); return;
				case "localEulerAngles": go.transform.localEulerAngles = (Vector3)Convert(b, value, typeof(Vector3)); return;
				case "localScale": go.transform.localScale = (Vector3)Convert(b, value, typeof(Vector3)); return;
			}
			string compName = null;
			int dot = name.IndexOf('.');
			if (dot > 0) { compName = name.Substring(0, dot); name = name.Substring(dot + 1); }
			foreach (Component c in go.comps.Where(c => compName == null || c.GetType().Name == compName))
			{
				for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				{
					FieldInfo f = t.GetField(name, Fields);
					if (f != null)
					{
						f.SetValue(c, Convert(b, value, f.FieldType));
						b.set.Add((c, f));
						return;
					}
					PropertyInfo p = t.GetProperty(name, Fields);
					if (p != null && p.CanWrite) { p.SetValue(c, Convert(b, value, p.PropertyType)); return; }
				}
			}
			throw new ArgumentException("no member " + name + " on " + go.name);
		}

		static object Convert(Built b, string value, Type type)
		{
			value = value.Trim();
			if (value == "null") return null;
			if (type == typeof(string)) return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type.IsPrimitive) return System.Convert.ChangeType(double.Parse(value, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
			if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Quaternion))
			{
				float[] v = Split(value.Trim('(', ')')).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).Concat(new float[4]).ToArray();
				if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
				if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
				if (type == typeof(Vector4)) return new Vector4(v[0], v[1], v[2], v[3]);
				if (type == typeof(Quaternion)) return Quaternion.Euler(v[0], v[1], v[2]);
				return new Color(v[0], v[1], v[2], Split(value.Trim('(', ')')).Count > 3 ? v[3] : 1f);
			}
			if (type == typeof(AnimationCurve))
				return new AnimationCurve(Split(value.Substring(1, value.Length - 2)).Select(k => (Vector2)Convert(b, k, typeof(Vector2)))
					.Select(k => new Keyframe(k.x, k.y)).ToArray());
			if (type.IsArray || IsList(type))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				List<string> items = Split(value.Substring(1, value.Length - 2));
				IList list = type.IsArray ? (IList)Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Count; i++)
				{
					object item = Convert(b, items[i], element);
					if (type.IsArray) list[i] = item; else list.Add(item);
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (!value.StartsWith("@"))
				{
					if (IsRef(type)) throw new ArgumentException("a reference is written @path, not " + value);
					var asset = (Object)Activator.CreateInstance(type, true);
					asset.name = value;
					return asset;
				}
				string path = value.Substring(1);
				GameObject go = b.objects.TryGetValue(path, out GameObject exact) ? exact
					: b.objects.Where(kv => kv.Key.EndsWith("/" + path)).Select(kv => kv.Value).FirstOrDefault()
					?? throw new ArgumentException("no object " + path);
				return As(b, go, type);
			}
			throw new ArgumentException("can't read a " + type.Name + " from '" + value + "'");
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static List<string> Split(string s)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < s.Length; i++)
			{
				char ch = s[i];
				if (ch == '(' || ch == '[') depth++;
				else if (ch == ')' || ch == ']') depth--;
				else if (ch == ',' && depth == 0) { parts.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
			}
			if (s.Trim().Length > 0) parts.Add(s.Substring(start).Trim());
			return parts;
		}

		// ---- filling of serialized references ----
		static bool IsRef(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField)) || !IsScriptType(f.DeclaringType);
		}

		static IEnumerable<FieldInfo> FieldsOf(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (Serialized(f)) yield return f;
		}

		// Unity's editor leaves a script's inspector references filled. For a null reference of a GameObject,
		// Transform or component type (or a null element of an array of them not written in the text): the object
		// of the field's name in the tree; else, for one of the game's scripts, the object in the tree that
		// carries it; else a new blank child named after the field with the component it needs. Null strings,
		// arrays, lists and curves get Unity's defaults.
		static void Fill(Built b)
		{
			for (int i = 0; i < b.toFill.Count; i++)
			{
				Component c = b.toFill[i];
				foreach (FieldInfo f in FieldsOf(c.GetType()))
				{
					Type ft = f.FieldType;
					object v = f.GetValue(c);
					bool set = b.set.Contains((c, f));
					if (IsRef(ft))
					{
						if (!set && !(v is Object o && o != null)) f.SetValue(c, Resolve(b, c, ft, Names(f)));
					}
					else if (ft.IsArray && v == null) { if (!set) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); }
					else if (ft.IsArray && IsRef(ft.GetElementType()) && !set)
					{
						var arr = (Array)v;
						for (int k = 0; k < arr.Length; k++)
							if (!(arr.GetValue(k) is Object e && e != null))
								arr.SetValue(Resolve(b, c, ft.GetElementType(), Names(f).Select(n => n + "[" + k + "]").ToArray()), k);
					}
					else if (v == null && !set)
					{
						if (ft == typeof(string)) f.SetValue(c, "");
						else if (IsList(ft) || ft == typeof(AnimationCurve)) f.SetValue(c, Activator.CreateInstance(ft));
					}
				}
			}
		}

		static string[] Names(FieldInfo f)
		{
			return new[] { f.Name }.Concat(f.GetCustomAttributes<Serialization.FormerlySerializedAsAttribute>().Select(a => a.oldName)).ToArray();
		}

		static object Resolve(Built b, Component owner, Type type, string[] names)
		{
			GameObject named = b.All().FirstOrDefault(g => names.Contains(g.name));
			if (named != null) return As(b, named, type);
			if (IsScriptType(type))
			{
				Component carrier = b.All().Select(g => g.GetComponent(type)).FirstOrDefault(x => x != null);
				if (carrier != null) return carrier;
			}
			if (type.IsAbstract && type != typeof(Renderer) && type != typeof(Collider)) return null;
			var child = new GameObject(names[0]);
			child.transform.SetParent(owner.transform, false);
			return As(b, child, type);
		}

		static object As(Built b, GameObject go, Type type)
		{
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform) || type == typeof(Component)) return go.transform;
			Component c = go.GetComponent(type);
			if (c != null) return c;
			c = go.AddComponent(type == typeof(Renderer) ? typeof(MeshRenderer) : type == typeof(Collider) ? typeof(BoxCollider) : type);
			if (IsScript(c)) b.toFill.Add(c);
			return c;
		}

		// ---- Instantiate ----
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			root.name = original.name + "(Clone)";
			return root;
		}

		static GameObject CopyTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(from.name) { layer = from.layer, tag = from.tag };
			go.activeFlag = from.activeFlag;
			go.transform.SetParent(parent, false);
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localRotation = from.transform.localRotation;
			go.transform.localScale = from.transform.localScale;
			map[from] = go;
			map[from.transform] = go.transform;
			foreach (Component c in from.comps.Where(c => !(c is Transform) && !c.destroyed))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour bc) ((Behaviour)copy).enabledFlag = bc.enabledFlag;
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in from.transform.children.ToList()) CopyTree(child.owner, go.transform, map);
			foreach (Component copy in go.comps.Where(x => !(x is Transform)).ToList()) Engine.Added(copy);
			return go;
		}

		internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in FieldsOf(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case string _: return v;
				case Array a:
					var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
					return arr;
				case IList l when IsList(v.GetType()):
					var list = (IList)Activator.CreateInstance(v.GetType());
					foreach (object item in l) list.Add(CopyValue(item, map));
					return list;
				case AnimationCurve curve: return new AnimationCurve((Keyframe[])curve.keys.Clone());
			}
			Type t = v.GetType();
			// A field of a class that is not marked Serializable is handed to the copy as the same
			// object. Unity does not serialize such a field, so its clone keeps its own value
			// instead.
			if (t.IsValueType || !t.IsDefined(typeof(SerializableAttribute), false)) return v;
			object copy = Activator.CreateInstance(t, true);
			CopyFields(v, copy, map);
			return copy;
		}
	}
}
