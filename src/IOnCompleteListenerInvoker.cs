/*
 * Lets .NET code call a Java object that implements the task-completion listener, and lets Java
 * calls reach a .NET implementation of the same interface. The constructor checks the Java type of
 * the handle and keeps the object's runtime class as a global reference, which Dispose releases.
 * The first call to OnComplete looks up the Java method ID on that class, and every call invokes
 * it with the task's handle. Calls from Java go the other way: the handler getter builds a
 * marshalling delegate once, and that delegate maps the raw handles back to managed objects before
 * it calls OnComplete on the managed implementation.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	/// <summary>
	/// Register binds this type to the Java interface name, and DoNotGenerateAcw=true stops a Java
	/// callable wrapper from being generated, because instances only wrap Java objects that already
	/// exist.
	/// </summary>
	[Register ("com/google/android/play/core/tasks/OnCompleteListener", DoNotGenerateAcw=true)]
	internal class IOnCompleteListenerInvoker : global::Java.Lang.Object, global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener {

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		public static new global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base-constructor argument, so a handle of the wrong Java type throws
		/// InvalidCastException before any peer is bound to it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.play.core.tasks.OnCompleteListener"));
			return handle;
		}

		/// <summary>
		/// Zeroing class_ref after the delete means a second Dispose call skips DeleteGlobalRef.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public unsafe IOnCompleteListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes from the instance rather than the interface, so method IDs resolve
			// against the real implementing class. The local reference is promoted to a global one
			// so it lasts beyond the current JNI frame, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onComplete_Lcom_google_android_play_core_tasks_Task_;
#pragma warning disable 0169
		static Delegate GetOnComplete_Lcom_google_android_play_core_tasks_Task_Handler ()
		{
			if (cb_onComplete_Lcom_google_android_play_core_tasks_Task_ == null)
				cb_onComplete_Lcom_google_android_play_core_tasks_Task_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnComplete_Lcom_google_android_play_core_tasks_Task_);
			return cb_onComplete_Lcom_google_android_play_core_tasks_Task_;
		}

		/// <summary>
		/// Java calls this with raw handles. DoNotTransfer leaves ownership of both references with
		/// the Java caller, and a null task handle arrives as a null p0.
		/// </summary>
		static void n_OnComplete_Lcom_google_android_play_core_tasks_Task_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Xamarin.Google.Android.Play.Core.Tasks.Task? p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnComplete (p0);
		}
#pragma warning restore 0169

		IntPtr id_onComplete_Lcom_google_android_play_core_tasks_Task_;
		public unsafe void OnComplete (global::Xamarin.Google.Android.Play.Core.Tasks.Task? p0)
		{
			// The ID is cached per instance because it depends on this instance's class_ref.
			if (id_onComplete_Lcom_google_android_play_core_tasks_Task_ == IntPtr.Zero)
				id_onComplete_Lcom_google_android_play_core_tasks_Task_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(Lcom/google/android/play/core/tasks/Task;)V");
			JValue* __args = stackalloc JValue [1];
			// A null task is passed to Java as a zero (null) reference.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onComplete_Lcom_google_android_play_core_tasks_Task_, __args);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/play/core/tasks/OnCompleteListener", typeof (IOnCompleteListenerInvoker));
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
