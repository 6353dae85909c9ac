/*
 * Declares the managed counterpart of the Java task type. Through it, .NET code reads a background
 * operation's completion state, success flag, result and exception, and attaches completion,
 * success and failure listeners, optionally run on a given executor. Each Java method pairs an
 * abstract managed member with a static n_ callback and a handler getter named in its Register
 * attribute. When Java calls the method on a managed subclass, the runtime uses the getter's
 * delegate, which finds the managed object for the handle, calls the override, and converts the
 * value it returns into a new local JNI reference. The static _members entry ties everything to
 * the Java class name and also drives creation of a new Java instance in the public constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	/// <summary>
	/// JavaTypeParameters records the Java type parameter ResultT. The managed class is not
	/// generic, so results come back typed as Java.Lang.Object.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/play/core/tasks/Task", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"ResultT"})]
	public abstract class Task : global::Java.Lang.Object {

		// Stays null until the runtime first asks GetGetExceptionHandler for the getException
		// delegate. After that the same delegate is reused.
		static Delegate cb_getException;
#pragma warning disable 0169
		// The name of this method appears in the Register attribute on Exception's getter.
		// Renaming one without the other breaks the binding of getException for managed
		// subclasses.
		static Delegate GetGetExceptionHandler ()
		{
			if (cb_getException == null)
				cb_getException = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetException);
			return cb_getException;
		}

		// Finds the managed object behind the Java this without taking ownership, reads its
		// Exception override, and returns a new local reference, or zero for null, for Java to
		// use.
		static IntPtr n_GetException (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Exception);
		}
#pragma warning restore 0169

		// Subclasses supply the value, and the Register on the getter ties it to Java's
		// getException with no arguments, returning an Exception.
		public abstract global::Java.Lang.Exception? Exception {
			[Register ("getException", "()Ljava/lang/Exception;", "GetGetExceptionHandler")] get;
		}

		static Delegate cb_isComplete;
#pragma warning disable 0169
		static Delegate GetIsCompleteHandler ()
		{
			if (cb_isComplete == null)
				cb_isComplete = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsComplete);
			return cb_isComplete;
		}

		// A JNI boolean maps straight to bool, so this callback needs no handle conversion.
		static bool n_IsComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsComplete;
		}
#pragma warning restore 0169

		// Bound to Java isComplete()Z. Subclasses decide when the operation counts as complete.
		public abstract bool IsComplete {
			[Register ("isComplete", "()Z", "GetIsCompleteHandler")] get;
		}

		static Delegate cb_isSuccessful;
#pragma warning disable 0169
		static Delegate GetIsSuccessfulHandler ()
		{
			if (cb_isSuccessful == null)
				cb_isSuccessful = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsSuccessful);
			return cb_isSuccessful;
		}

		// Reads the managed IsSuccessful override for the Java caller, without any handle
		// conversion.
		static bool n_IsSuccessful (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSuccessful;
		}
#pragma warning restore 0169

		// Bound to Java isSuccessful()Z, which is kept separate from completion in the Java
		// interface.
		public abstract bool IsSuccessful {
			[Register ("isSuccessful", "()Z", "GetIsSuccessfulHandler")] get;
		}

		static Delegate cb_getResult;
#pragma warning disable 0169
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResult);
			return cb_getResult;
		}

		// Returns the override's result as a new local reference, or zero when RawResult is null.
		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RawResult);
		}
#pragma warning restore 0169

		// Protected and typed as Java.Lang.Object because ResultT is erased. It is bound to the
		// no-argument getResult, while the Class-taking overload is a separate member further
		// down.
		protected abstract global::Java.Lang.Object? RawResult {
			[Register ("getResult", "()Ljava/lang/Object;", "GetGetResultHandler")] get;
		}

		// Each overload keeps its own cached delegate field, because Java treats the two
		// addOnCompleteListener signatures as distinct methods.
		static Delegate cb_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_;
#pragma warning disable 0169
		static Delegate GetAddOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_Handler ()
		{
			if (cb_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_ == null)
				cb_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_);
			return cb_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_;
		}

		// Maps the listener handle to a managed listener and calls the override. The Task it
		// returns goes back to Java as a new local reference, so Java code can chain further calls
		// on it.
		static IntPtr n_AddOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener? p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnCompleteListener (p0));
		}
#pragma warning restore 0169

		// Register matches this overload only to the one-argument Java signature. The executor
		// overload below has its own signature string and handler.
		[Register ("addOnCompleteListener", "(Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnCompleteListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener p0);

		static Delegate cb_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_;
#pragma warning disable 0169
		static Delegate GetAddOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_Handler ()
		{
			if (cb_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_ == null)
				cb_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_);
			return cb_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_;
		}

		// Converts the arguments in Java's order: the executor first, then the completion
		// listener.
		static IntPtr n_AddOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.Concurrent.IExecutor? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener? p1 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnCompleteListener (p0, p1));
		}
#pragma warning restore 0169

		// The executor argument maps to Java.Util.Concurrent.IExecutor, the managed form of
		// java.util.concurrent.Executor.
		[Register ("addOnCompleteListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnCompleteListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener p1);

		// Cached delegate for the one-argument addOnFailureListener. It is created on first
		// request and reused afterwards.
		static Delegate cb_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_;
#pragma warning disable 0169
		static Delegate GetAddOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_Handler ()
		{
			if (cb_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_ == null)
				cb_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_);
			return cb_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_;
		}

		// Wraps the failure listener without taking its reference, then returns the override's
		// Task as a local reference, or zero for null.
		static IntPtr n_AddOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener? p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnFailureListener (p0));
		}
#pragma warning restore 0169

		// Bound to the Java signature that takes only a failure listener and returns a Task.
		[Register ("addOnFailureListener", "(Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnFailureListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener p0);

		static Delegate cb_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_;
#pragma warning disable 0169
		static Delegate GetAddOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_Handler ()
		{
			if (cb_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_ == null)
				cb_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_);
			return cb_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_;
		}

		// Maps the executor and then the failure listener, in the order of the Java signature,
		// before calling the two-argument override.
		static IntPtr n_AddOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.Concurrent.IExecutor? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener? p1 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnFailureListener (p0, p1));
		}
#pragma warning restore 0169

		// Shares the Java name addOnFailureListener with the one-argument overload. The signature
		// string is what tells them apart.
		[Register ("addOnFailureListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnFailureListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener p1);

		// Lazily created delegate for the one-argument addOnSuccessListener callback.
		static Delegate cb_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_;
#pragma warning disable 0169
		static Delegate GetAddOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_Handler ()
		{
			if (cb_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_ == null)
				cb_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_);
			return cb_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_;
		}

		// Converts the success listener handle, calls the override, and hands the returned Task
		// back to Java as a new local reference.
		static IntPtr n_AddOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener? p0 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnSuccessListener (p0));
		}
#pragma warning restore 0169

		// Bound to the Java signature that takes only a success listener.
		[Register ("addOnSuccessListener", "(Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnSuccessListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener p0);

		static Delegate cb_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_;
#pragma warning disable 0169
		static Delegate GetAddOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_Handler ()
		{
			if (cb_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_ == null)
				cb_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_);
			return cb_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_;
		}

		// Maps the executor, then the success listener, and forwards both to the two-argument
		// override.
		static IntPtr n_AddOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Util.Concurrent.IExecutor? p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener? p1 = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AddOnSuccessListener (p0, p1));
		}
#pragma warning restore 0169

		// The executor-first order here must match both the JNI signature string and the order of
		// the callback's parameters.
		[Register ("addOnSuccessListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", "GetAddOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_Handler")]
		public abstract global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnSuccessListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener p1);

		static Delegate cb_getResult_Ljava_lang_Class_;
#pragma warning disable 0169
		static Delegate GetGetResult_Ljava_lang_Class_Handler ()
		{
			if (cb_getResult_Ljava_lang_Class_ == null)
				cb_getResult_Ljava_lang_Class_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetResult_Ljava_lang_Class_);
			return cb_getResult_Ljava_lang_Class_;
		}

		// Wraps the Class argument without taking ownership and returns the override's result as a
		// new local reference, or zero for null.
		static IntPtr n_GetResult_Ljava_lang_Class_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Xamarin.Google.Android.Play.Core.Tasks.Task __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Class? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetResult (p0));
		}
#pragma warning restore 0169

		// Bound to getResult(Class). JavaTypeParameters records its type parameter X, bounded by
		// Throwable, which the managed signature erases to a plain Class argument.
		[Register ("getResult", "(Ljava/lang/Class;)Ljava/lang/Object;", "GetGetResult_Ljava_lang_Class_Handler")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"X extends java.lang.Throwable"})]
		public abstract global::Java.Lang.Object? GetResult (global::Java.Lang.Class p0);

		// Holds the binding between this managed type and the Java Task class. class_ref, the
		// threshold members and the public constructor all read from it.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/play/core/tasks/Task", typeof (Task));
		// Reads the class handle held by _members on every access, so no new JNI reference is
		// created here.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// This uses the Task class itself as the threshold. The listener wrappers use each
		// instance's runtime class instead.
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used to wrap an existing Java object. transfer says whether the new peer takes over the
		// given reference.
		protected Task (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// The base constructor runs with a zero handle, and the body then creates the Java object
		// itself.
		[Register (".ctor", "()V", "")]
		public unsafe Task () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already set, so at most one Java object is created
			// for this peer.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// GetType() passes the most-derived managed type, so a subclass's Java counterpart is
			// created rather than the base Task class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// Binds the new reference to this peer and takes over the local reference.
			// FinishCreateInstance receives this, so the handle has to be set before that call.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}
	}
}
