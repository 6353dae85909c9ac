/*
 * Lets .NET code use a task object that Java created. GetObject<Task> makes this wrapper for any
 * Java task that has no managed peer, such as the task argument of onComplete or the task that
 * a Java addOn...Listener call returns. Each member calls the Java method of the same name and
 * signature on the wrapped object; method IDs are looked up once against the Task class, and
 * the references Java returns are taken over by the wrappers made for them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	/// <summary>
	/// DoNotGenerateAcw means no Java class is generated for this type; the objects it wraps belong
	/// to whichever Java class implements Task.
	/// </summary>
	[Register ("com/google/android/play/core/tasks/Task", DoNotGenerateAcw=true)]
	internal class TaskInvoker : global::Xamarin.Google.Android.Play.Core.Tasks.Task {

		/// <summary>
		/// GetObject builds the wrapper by reflection with exactly this (handle, transfer) pair, so
		/// these parameters must stay as they are; the transfer decides whether the given local
		/// reference is deleted once the wrapper holds its own.
		/// </summary>
		public TaskInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// The peer members tie the Java Task class to TaskInvoker, and ThresholdType below reports
		/// TaskInvoker from them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/play/core/tasks/Task", typeof (TaskInvoker));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Passes each argument's handle, or zero for null, and returns the local reference that
		// Java gives back.
		unsafe IntPtr CallObjectMethod (ref IntPtr id, string name, string signature, params global::Android.Runtime.IJavaObject? [] args)
		{
			// The ID is cached in the static field that the caller passes by ref, so the lookup
			// runs once per overload; because it is made against class_ref rather than the
			// object's own class, one ID serves every Java subclass.
			if (id == IntPtr.Zero)
				id = JNIEnv.GetMethodID (class_ref, name, signature);
			// One slot per argument, in the order of the Java signature; calls with no arguments
			// get an empty buffer.
			JValue* __args = stackalloc JValue [args.Length];
			for (int i = 0; i < args.Length; i++)
				__args [i] = new JValue (args [i] == null ? IntPtr.Zero : args [i]!.Handle);
			// The caller owns the returned local reference: every caller here hands it to
			// GetObject with TransferLocalRef, and a zero (Java null) becomes a null result.
			return JNIEnv.CallObjectMethod (Handle, id, __args);
		}

		/// <summary>
		/// Zero means not looked up yet; the IDs are static, so all TaskInvoker instances share
		/// them.
		/// </summary>
		static IntPtr id_isComplete;
		static IntPtr id_isSuccessful;
		static IntPtr id_getException;
		static IntPtr id_getResult;
		static IntPtr id_getResult_Ljava_lang_Class_;
		static IntPtr id_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_;
		static IntPtr id_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_;
		static IntPtr id_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_;
		static IntPtr id_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_;
		static IntPtr id_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_;
		static IntPtr id_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_;

		/// <summary>
		/// The boolean getters do their own lookup because CallObjectMethod returns a reference;
		/// null arguments suffice, as the method takes none.
		/// </summary>
		public override unsafe bool IsComplete {
			get {
				if (id_isComplete == IntPtr.Zero)
					id_isComplete = JNIEnv.GetMethodID (class_ref, "isComplete", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isComplete, null);
			}
		}

		public override unsafe bool IsSuccessful {
			get {
				if (id_isSuccessful == IntPtr.Zero)
					id_isSuccessful = JNIEnv.GetMethodID (class_ref, "isSuccessful", "()Z");
				return JNIEnv.CallBooleanMethod (Handle, id_isSuccessful, null);
			}
		}

		/// <summary>
		/// A Java null gives null here; otherwise the result is a new Exception wrapper, or the
		/// managed peer when the exception was made in .NET.
		/// </summary>
		public override global::Java.Lang.Exception? Exception {
			get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (CallObjectMethod (ref id_getException, "getException", "()Ljava/lang/Exception;"), JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// Reads the no-argument getResult; the Class overload below is separate and has its own
		/// cached ID.
		/// </summary>
		protected override global::Java.Lang.Object? RawResult {
			get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (CallObjectMethod (ref id_getResult, "getResult", "()Ljava/lang/Object;"), JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// p0's handle is passed as the Class argument, and a null p0 is passed as a zero handle.
		/// </summary>
		public override global::Java.Lang.Object? GetResult (global::Java.Lang.Class p0)
		{
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (CallObjectMethod (ref id_getResult_Ljava_lang_Class_, "getResult", "(Ljava/lang/Class;)Ljava/lang/Object;", p0), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The returned task is wrapped again by GetObject, so the result need not be this .NET
		/// object even when Java returns the same task; a listener made in .NET is passed by its
		/// peer's handle.
		/// </summary>
		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnCompleteListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener p0)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnCompleteListener_Lcom_google_android_play_core_tasks_OnCompleteListener_, "addOnCompleteListener", "(Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", p0), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The executor comes first, as in the Java signature; Java alone decides whether it uses
		/// it.
		/// </summary>
		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnCompleteListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListener p1)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnCompleteListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnCompleteListener_, "addOnCompleteListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", p0, p1), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// A Java task may call the listener before this returns, as the example's does, so the
		/// listener must be ready when it is passed.
		/// </summary>
		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnFailureListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener p0)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnFailureListener_Lcom_google_android_play_core_tasks_OnFailureListener_, "addOnFailureListener", "(Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", p0), JniHandleOwnership.TransferLocalRef);
		}

		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnFailureListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListener p1)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnFailureListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnFailureListener_, "addOnFailureListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", p0, p1), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same path as the other add calls; only the cached ID and the signature differ.
		/// </summary>
		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnSuccessListener (global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener p0)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnSuccessListener_Lcom_google_android_play_core_tasks_OnSuccessListener_, "addOnSuccessListener", "(Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", p0), JniHandleOwnership.TransferLocalRef);
		}

		public override global::Xamarin.Google.Android.Play.Core.Tasks.Task? AddOnSuccessListener (global::Java.Util.Concurrent.IExecutor p0, global::Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListener p1)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.Android.Play.Core.Tasks.Task> (CallObjectMethod (ref id_addOnSuccessListener_Ljava_util_concurrent_Executor_Lcom_google_android_play_core_tasks_OnSuccessListener_, "addOnSuccessListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", p0, p1), JniHandleOwnership.TransferLocalRef);
		}
	}
}
