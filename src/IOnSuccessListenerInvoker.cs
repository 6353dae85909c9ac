/*
 * Wraps a Java object that implements the success listener so .NET code can deliver a result to
 * it, and forwards Java's onSuccess calls to a managed implementation. The constructor validates
 * the handle and holds the instance's class as a global reference until Dispose. OnSuccess looks
 * up the method ID once and passes the result as a fresh local reference, which it deletes after
 * the call. The static handler lazily creates a marshalling delegate that turns the raw handles
 * back into managed objects before it dispatches.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	[Register ("com/google/android/play/core/tasks/OnSuccessListener", DoNotGenerateAcw=true)]
	internal class IOnSuccessListenerInvoker : global::Java.Lang.Object, global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener {

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		IntPtr class_ref;

		public static new global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles that are not Java success listeners with InvalidCastException, before
		/// the base constructor takes ownership.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.android.play.core.tasks.OnSuccessListener"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference at most once, because the field is cleared after the
		/// delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public unsafe IOnSuccessListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Pins the instance's own class globally so later method lookups resolve against it,
			// then frees the temporary local reference.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onSuccess_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetOnSuccess_Ljava_lang_Object_Handler ()
		{
			if (cb_onSuccess_Ljava_lang_Object_ == null)
				cb_onSuccess_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Ljava_lang_Object_);
			return cb_onSuccess_Ljava_lang_Object_;
		}

		/// <summary>
		/// The result arrives typed only as a Java object. A null handle becomes a null p0.
		/// </summary>
		static void n_OnSuccess_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnSuccess (p0);
		}
#pragma warning restore 0169

		IntPtr id_onSuccess_Ljava_lang_Object_;
		public unsafe void OnSuccess (global::Java.Lang.Object? p0)
		{
			if (id_onSuccess_Ljava_lang_Object_ == IntPtr.Zero)
				id_onSuccess_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Ljava/lang/Object;)V");
			// A new local reference is made for the result, and the DeleteLocalRef after the call
			// releases it. Without that, repeated calls inside one JNI frame would pile up local
			// references.
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onSuccess_Ljava_lang_Object_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/play/core/tasks/OnSuccessListener", typeof (IOnSuccessListenerInvoker));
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
