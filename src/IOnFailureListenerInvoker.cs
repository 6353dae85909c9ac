/*
 * Wraps a Java object that implements the failure listener so .NET code can call onFailure on it,
 * and routes Java's onFailure calls to a managed implementation. The constructor validates the
 * handle and holds the instance's class as a global reference for method lookups until Dispose.
 * OnFailure resolves the method ID against that class on first use. The static handler builds its
 * marshalling delegate lazily, and that delegate converts the listener and exception handles into
 * managed objects before it dispatches the call.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	[Register ("com/google/android/play/core/tasks/OnFailureListener", DoNotGenerateAcw=true)]
	internal class IOnFailureListenerInvoker : global::Java.Lang.Object, global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener {

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		public static new global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException, naming the actual Java class, when the handle is not a Java
		/// failure listener. This check runs before the base constructor stores the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.play.core.tasks.OnFailureListener"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference taken in the constructor. The zero check keeps repeated
		/// disposal from freeing it twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public unsafe IOnFailureListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The reference is made global so method IDs keep a valid class across calls, and the
			// temporary local reference is deleted right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onFailure_Ljava_lang_Exception_;
#pragma warning disable 0169
		static Delegate GetOnFailure_Ljava_lang_Exception_Handler ()
		{
			if (cb_onFailure_Ljava_lang_Exception_ == null)
				cb_onFailure_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFailure_Ljava_lang_Exception_);
			return cb_onFailure_Ljava_lang_Exception_;
		}

		/// <summary>
		/// Both the listener and the exception are wrapped without taking ownership of their JNI
		/// references.
		/// </summary>
		static void n_OnFailure_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Exception? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnFailure (p0);
		}
#pragma warning restore 0169

		IntPtr id_onFailure_Ljava_lang_Exception_;
		public unsafe void OnFailure (global::Java.Lang.Exception? p0)
		{
			// The lookup runs only once per instance. After that the cached ID is reused.
			if (id_onFailure_Ljava_lang_Exception_ == IntPtr.Zero)
				id_onFailure_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onFailure", "(Ljava/lang/Exception;)V");
			JValue* __args = stackalloc JValue [1];
			// The exception's existing handle is passed directly, or zero when p0 is null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onFailure_Ljava_lang_Exception_, __args);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/play/core/tasks/OnFailureListener", typeof (IOnFailureListenerInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

	}
}
