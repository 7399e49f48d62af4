// Stand-in for the Unity engine's Android bridge (not Unity, not a device). The device's Java side
// is plain: a Java object is a C# object, a call runs the public method of that name, and a raw
// pointer is a handle into a table, numbered above the 32-bit range as on a 64-bit device (0 for a
// null Java reference). The SDK's own objects are built from JSON by AndroidDevice.FromJson:
// objects are maps whose getters read their entries, arrays are lists and whole numbers are boxed
// longs.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private object m_object;

		public AndroidJavaObject(string className, params object[] args)
		{
			Type type = typeof(AndroidJavaObject).Assembly.GetType(className);
			if (type == null)
			{
				// A missing class throws a plain Exception in this stub, where Unity throws
				// AndroidJavaException.
				throw new Exception("java.lang.ClassNotFoundException: " + className);
			}
			m_object = Activator.CreateInstance(type, AndroidDevice.Unwrap(args));
		}

		internal AndroidJavaObject(object javaObject, bool wrap)
		{
			m_object = javaObject;
		}

		internal object JavaObject { get { return m_object; } }

		public T Call<T>(string methodName, params object[] args)
		{
			// The first public method with this name and argument count is run, whatever the
			// argument types; Unity picks the Java method whose signature matches them.
			return AndroidDevice.Convert<T>(AndroidDevice.Invoke(m_object, methodName, AndroidDevice.Unwrap(args)));
		}

		public IntPtr GetRawObject()
		{
			return AndroidDevice.Handle(m_object);
		}

		public IntPtr GetRawClass()
		{
			return AndroidDevice.Handle(m_object.GetType());
		}
	}

	/// <summary>
	/// Only the object field l is kept here, unlike Unity's jvalue, which also has a field for each
	/// primitive type.
	/// </summary>
	public struct jvalue
	{
		public IntPtr l;
	}

	public static class AndroidJNIHelper
	{
		public static T ConvertFromJNIArray<T>(IntPtr array)
		{
			object[] elements = (object[])AndroidDevice.Get(array);
			Type elementType = typeof(T).GetElementType();
			Array result = Array.CreateInstance(elementType, elements.Length);
			for (int i = 0; i < elements.Length; i++)
			{
				result.SetValue(elementType == typeof(AndroidJavaObject) ? new AndroidJavaObject(elements[i], true) : elements[i], i);
			}
			return (T)(object)result;
		}

		public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
		{
			Type type = (Type)AndroidDevice.Get(javaClass);
			// The signature argument is ignored in this stub and the method is found by name
			// alone, whereas Unity resolves it by name and JNI signature, so overloads are told
			// apart there.
			return AndroidDevice.Handle(type.GetMethod(methodName));
		}

		public static jvalue[] CreateJNIArgArray(object[] args)
		{
			jvalue[] values = new jvalue[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				// Every argument, primitive or not, becomes a local reference in l, unlike Unity,
				// which puts primitives in their own jvalue fields.
				values[i].l = AndroidDevice.NewLocalRef(AndroidDevice.Unwrap(new[] { args[i] })[0]);
			}
			return values;
		}

		public static void DeleteJNIArgArray(object[] args, jvalue[] jniArgs)
		{
			foreach (jvalue value in jniArgs)
			{
				AndroidDevice.DeleteLocalRef(value.l);
			}
		}
	}

	public static class AndroidJNI
	{
		public static bool CallBooleanMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			MethodInfo method = (MethodInfo)AndroidDevice.Get(methodID);
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				values[i] = AndroidDevice.Get(args[i].l);
			}
			return (bool)EngineHost.Invoke(method, AndroidDevice.Get(obj), values);
		}
	}

	/// <summary>
	/// The device's Java side, for the host: the SDK's objects built from JSON, and the Java object
	/// behind a raw pointer.
	/// </summary>
	public static class AndroidDevice
	{
		private const long kFirstHandle = 0x7f00000000;
		private static List<object> s_handles = new List<object>();
		private static Dictionary<object, IntPtr> s_handleOf = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);

		public static AndroidJavaObject FromJson(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return new AndroidJavaObject(Build(document.RootElement), true);
			}
		}

		public static object Get(IntPtr handle)
		{
			return handle == IntPtr.Zero ? null : s_handles[(int)((long)handle - kFirstHandle)];
		}

		internal static IntPtr Handle(object javaObject)
		{
			if (javaObject == null)
			{
				return IntPtr.Zero;
			}
			IntPtr handle;
			if (!s_handleOf.TryGetValue(javaObject, out handle))
			{
				handle = (IntPtr)(kFirstHandle + s_handles.Count);
				s_handles.Add(javaObject);
				s_handleOf[javaObject] = handle;
			}
			return handle;
		}

		/// <summary>
		/// A local reference of its own, which DeleteLocalRef releases: it then reads as null.
		/// </summary>
		internal static IntPtr NewLocalRef(object javaObject)
		{
			if (javaObject == null)
			{
				return IntPtr.Zero;
			}
			s_handles.Add(javaObject);
			return (IntPtr)(kFirstHandle + s_handles.Count - 1);
		}

		internal static void DeleteLocalRef(IntPtr handle)
		{
			if (handle != IntPtr.Zero)
			{
				s_handles[(int)((long)handle - kFirstHandle)] = null;
			}
		}

		internal static object[] Unwrap(object[] args)
		{
			object[] unwrapped = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				AndroidJavaObject wrapper = args[i] as AndroidJavaObject;
				unwrapped[i] = wrapper != null ? wrapper.JavaObject : args[i];
			}
			return unwrapped;
		}

		internal static T Convert<T>(object result)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return (T)(object)new AndroidJavaObject(result, true);
			}
			return result == null ? default(T) : (T)System.Convert.ChangeType(result, typeof(T));
		}

		/// <summary>
		/// Runs the Java method of that name; on an object built from JSON a getter with no method
		/// of its own reads the entry of its name (getX and isX read x).
		/// </summary>
		internal static object Invoke(object target, string methodName, object[] args)
		{
			if (target == null)
			{
				throw new NullReferenceException("java.lang.NullPointerException: " + methodName);
			}
			if (target is long)
			{
				target = new java.lang.Long((long)target);
			}
			foreach (MethodInfo method in target.GetType().GetMethods())
			{
				if (method.Name == methodName && method.GetParameters().Length == args.Length)
				{
					return EngineHost.Invoke(method, target, args);
				}
			}
			java.util.HashMap map = target as java.util.HashMap;
			if (map != null && args.Length == 0 && (methodName.StartsWith("get") || methodName.StartsWith("is")))
			{
				string key = methodName.Substring(methodName.StartsWith("get") ? 3 : 2);
				return map.get(char.ToLowerInvariant(key[0]) + key.Substring(1));
			}
			throw new MissingMethodException("java.lang.NoSuchMethodError: " + target.GetType().Name + "." + methodName);
		}

		private static object Build(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					java.util.HashMap map = new java.util.HashMap();
					foreach (JsonProperty property in element.EnumerateObject())
					{
						map.put(property.Name, Build(property.Value));
					}
					return map;
				case JsonValueKind.Array:
					java.util.ArrayList list = new java.util.ArrayList();
					foreach (JsonElement item in element.EnumerateArray())
					{
						list.add(Build(item));
					}
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long whole;
					return element.TryGetInt64(out whole) ? (object)whole : element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

namespace java.lang
{
	public class Long
	{
		private long m_value;

		public Long(long value)
		{
			m_value = value;
		}

		public long longValue() { return m_value; }
	}
}

namespace java.util
{
	public class HashSet
	{
		private System.Collections.Generic.List<object> m_items = new System.Collections.Generic.List<object>();

		public bool add(object item)
		{
			if (m_items.Contains(item))
			{
				return false;
			}
			m_items.Add(item);
			return true;
		}

		public object[] toArray() { return m_items.ToArray(); }
	}

	public class ArrayList
	{
		private System.Collections.Generic.List<object> m_items = new System.Collections.Generic.List<object>();

		public bool add(object item)
		{
			m_items.Add(item);
			return true;
		}

		public object[] toArray() { return m_items.ToArray(); }
	}

	public class HashMap
	{
		private System.Collections.Generic.Dictionary<object, object> m_entries = new System.Collections.Generic.Dictionary<object, object>();

		public object put(object key, object value)
		{
			object previous = get(key);
			m_entries[key] = value;
			return previous;
		}

		public object get(object key)
		{
			object value;
			m_entries.TryGetValue(key, out value);
			return value;
		}

		public bool containsKey(object key) { return m_entries.ContainsKey(key); }

		public HashSet keySet()
		{
			// The key set is a separate copy made here, unlike Java's, which is a view that
			// follows later changes to the map.
			HashSet keys = new HashSet();
			foreach (object key in m_entries.Keys)
			{
				keys.add(key);
			}
			return keys;
		}
	}

	public class Locale
	{
		public readonly string language;

		public Locale(string language)
		{
			this.language = language;
		}
	}
}

namespace com.zendator.api
{
	/// <summary>
	/// The offers SDK's session builder on the Java side: keeps what each call hands it.
	/// </summary>
	public class SessionConfigurationBuilder
	{
		public java.util.Locale uiLocale;
		public java.util.HashSet tags;
		public java.util.HashMap keyValues;
		public bool newUserFlag;
		public float rmtLifetimeValue;

		public SessionConfigurationBuilder withUiLocale(java.util.Locale locale) { uiLocale = locale; return this; }
		public SessionConfigurationBuilder withTags(java.util.HashSet set) { tags = set; return this; }
		public SessionConfigurationBuilder withKeyValues(java.util.HashMap map) { keyValues = map; return this; }
		public SessionConfigurationBuilder withNewUserFlag(bool flag) { newUserFlag = flag; return this; }
		public SessionConfigurationBuilder withRmtLifetimeValue(float value) { rmtLifetimeValue = value; return this; }
	}
}
