/*
 * Stand-in for the Android runtime (Mono.Android): the Android.Runtime types that the binding
 * calls, working against the in-process Java side in JavaVM.cs.
 */
using System;
using Java.Interop;

namespace Android.Runtime
{
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; } = "";
		public string Connector { get; } = "";
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef }

	public struct JValue {
		internal IntPtr l;
		public JValue (IntPtr value) { l = value; }
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	/// <summary>
	/// Returns the delegate unchanged in this stub; Mono.Android instead wraps it so that a .NET
	/// exception thrown in the handler is passed to Java rather than escaping.
	/// </summary>
	public static class JNINativeWrapper {
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv {
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => JavaVM.Get (obj).Class.IsA ((JavaClass) JavaVM.Get (clazz));
		public static string GetClassNameFromInstance (IntPtr obj) => JavaVM.Get (obj).Class.Name.Replace ('/', '.');
		public static IntPtr GetObjectClass (IntPtr obj) => JavaVM.NewRef (JavaVM.Get (obj).Class, false);
		public static IntPtr NewGlobalRef (IntPtr obj) => JavaVM.NewRef (JavaVM.Get (obj), true);
		public static void DeleteGlobalRef (IntPtr obj) => JavaVM.Delete (obj, true);
		public static void DeleteLocalRef (IntPtr obj) => JavaVM.Delete (obj, false);
		public static IntPtr GetMethodID (IntPtr clazz, string name, string sig) => JavaVM.MethodId ((JavaClass) JavaVM.Get (clazz), name + sig);
		public static unsafe void CallVoidMethod (IntPtr obj, IntPtr method, JValue* args) => JavaVM.Invoke (obj, method, args);
		public static unsafe bool CallBooleanMethod (IntPtr obj, IntPtr method, JValue* args) => (bool) JavaVM.Invoke (obj, method, args)!;
		public static unsafe IntPtr CallObjectMethod (IntPtr obj, IntPtr method, JValue* args) => (IntPtr) JavaVM.Invoke (obj, method, args)!;
		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : JavaVM.NewLocalRef (value.Handle);
	}
}
