/*
 * Stand-in for the Android runtime's Java VM, in-process. Java objects and classes live here, and
 * every local or global reference is its own handle to one of them until it is deleted. The
 * public members are the Java side's own API, with which the example and the tests play Java:
 * define a class with .NET delegates as its method bodies, make objects, call methods on a handle.
 * A managed peer's Java class is made from the [Register] attributes of its managed type, and
 * its methods run the handlers that their connectors name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
	// A Java method body: gets the this handle and the arguments, and returns null for void, a
	// bool, or a new local reference (zero for null).
	public delegate object? JavaMethod (IntPtr self, IntPtr [] args);

	public class JavaObject {
		readonly JavaClass? type;
		public JavaObject (JavaClass? type) { this.type = type; }
		public JavaClass Class => type ?? JavaVM.FindClass ("java/lang/Class");
		public IJavaObject? Peer { get; set; }
	}

	public class JavaClass : JavaObject {
		public JavaClass (string name, JavaClass? super) : base (null) { Name = name; Super = super; }
		public string Name { get; }
		public JavaClass? Super { get; set; }
		public List<JavaClass> Interfaces { get; } = new ();
		// Keyed by name + signature; a null body is an abstract method.
		public Dictionary<string, JavaMethod?> Methods { get; } = new ();

		public bool IsA (JavaClass other) => other == this || (Super?.IsA (other) ?? false) || Interfaces.Any (i => i.IsA (other));
		public bool Declares (string key) => Methods.ContainsKey (key) || (Super?.Declares (key) ?? false) || Interfaces.Any (i => i.Declares (key));
		public JavaMethod? Body (string key) => Methods.GetValueOrDefault (key) ?? Super?.Body (key);
	}

	public static class JavaVM {
		static readonly Dictionary<IntPtr, (JavaObject Object, bool Global)> refs = new ();
		static readonly Dictionary<string, JavaClass> classes = new ();
		static readonly List<string> methods = new ();
		static long next;

		// The number of live references.
		public static int References => refs.Count;

		// A class that is named before it is defined is found by that name.
		public static JavaClass FindClass (string name)
		{
			if (!classes.TryGetValue (name, out var type))
				classes [name] = type = new JavaClass (name, name == "java/lang/Object" ? null : FindClass ("java/lang/Object"));
			return type;
		}

		public static JavaClass DefineClass (string name, string super, string [] interfaces, params (string Name, string Signature, JavaMethod Body) [] bodies)
		{
			var type = FindClass (name);
			type.Super = FindClass (super);
			type.Interfaces.AddRange (interfaces.Select (FindClass));
			foreach (var m in bodies)
				type.Methods [m.Name + m.Signature] = m.Body;
			return type;
		}

		public static IntPtr NewObject (string className) => NewRef (new JavaObject (FindClass (className)), false);
		public static IntPtr NewLocalRef (IntPtr handle) => NewRef (Get (handle), false);
		public static bool IsSameObject (IntPtr a, IntPtr b) => Get (a) == Get (b);

		// Runs the method of that name and signature that the object's class has.
		public static object? Call (IntPtr self, string name, string signature, params IntPtr [] args)
		{
			var type = Get (self).Class;
			var body = type.Body (name + signature) ?? throw new MissingMethodException ($"{(type.Declares (name + signature) ? "AbstractMethodError" : "NoSuchMethodError")}: {type.Name}.{name}{signature}");
			return body (self, args);
		}

		internal static IntPtr NewRef (JavaObject value, bool global)
		{
			var handle = (IntPtr) (++next);
			refs [handle] = (value, global);
			return handle;
		}

		internal static JavaObject Get (IntPtr handle)
			=> refs.TryGetValue (handle, out var r) ? r.Object : throw new InvalidOperationException ($"Invalid JNI reference 0x{handle:x}");

		internal static void Delete (IntPtr handle, bool global)
		{
			if (handle != IntPtr.Zero && !(refs.TryGetValue (handle, out var r) && r.Global == global && refs.Remove (handle)))
				throw new InvalidOperationException ($"Invalid JNI {(global ? "global" : "local")} reference 0x{handle:x}");
		}

		internal static IntPtr MethodId (JavaClass type, string key)
		{
			if (!type.Declares (key))
				throw new MissingMethodException ($"NoSuchMethodError: {type.Name}.{key}");
			if (!methods.Contains (key))
				methods.Add (key);
			return (IntPtr) (methods.IndexOf (key) + 1);
		}

		internal static unsafe object? Invoke (IntPtr self, IntPtr method, JValue* args)
		{
			var key = methods [(int) method - 1];
			var list = new List<IntPtr> ();
			for (int i = key.IndexOf ('(') + 1; key [i] != ')'; i++) {
				while (key [i] == '[')
					i++;
				if (key [i] == 'L')
					i = key.IndexOf (';', i);
				list.Add (args [list.Count].l);
			}
			return Call (self, key.Substring (0, key.IndexOf ('(')), key.Substring (key.IndexOf ('(')), list.ToArray ());
		}

		// Each method of the type, its base types and its interfaces that [Register] binds to Java.
		internal static IEnumerable<(MethodInfo Method, RegisterAttribute Register)> Registered (Type type)
			=> type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Concat (type.GetInterfaces ().SelectMany (i => i.GetMethods ()))
				.Select (m => (m, m.GetCustomAttribute<RegisterAttribute> ()!)).Where (p => p.Item2 != null);

		// A bound type has its Java class already; any other managed type gets one made for it,
		// whose methods run the handlers that the [Register] connectors name.
		internal static JavaClass ClassFor (Type type)
		{
			var register = type.GetCustomAttribute<RegisterAttribute> (false);
			if (register is { DoNotGenerateAcw: true })
				return FindClass (register.Name);
			var name = register?.Name ?? type.FullName!.Replace ('.', '/');
			if (classes.TryGetValue (name, out var made))
				return made;
			var interfaces = type.GetInterfaces ().Select (i => i.GetCustomAttribute<RegisterAttribute> (false)?.Name).OfType<string> ();
			return DefineClass (name, ClassFor (type.BaseType!).Name, interfaces.ToArray (),
				Registered (type).Select (p => (p.Register.Name, p.Register.Signature, Handler (p.Method, p.Register.Connector))).ToArray ());
		}

		// The connector is "GetXHandler" in the declaring type, or "GetXHandler:Type, Assembly".
		static JavaMethod Handler (MethodInfo method, string connector)
		{
			var parts = connector.Split (':');
			var type = parts.Length > 1 ? Type.GetType (parts [1], true)! : method.GetBaseDefinition ().DeclaringType!;
			var handler = (Delegate) type.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!.Invoke (null, null)!;
			return (self, args) => handler.DynamicInvoke (new object [] { IntPtr.Zero, self }.Concat (args.Cast<object> ()).ToArray ());
		}
	}
}
