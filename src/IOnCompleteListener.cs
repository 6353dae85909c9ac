/*
 * The managed form of the Java complete listener. Java's onComplete calls on a managed implementation
 * reach it through the invoker's handler that the Register connector names; a Java
 * implementation is wrapped by the invoker.
 */
using System;
using Android.Runtime;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	[Register ("com/google/android/play/core/tasks/OnCompleteListener", "", "Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListenerInvoker")]
	public interface IOnCompleteListener : global::Android.Runtime.IJavaObject {

		[Register ("onComplete", "(Lcom/google/android/play/core/tasks/Task;)V", "GetOnComplete_Lcom_google_android_play_core_tasks_Task_Handler:Xamarin.Google.Android.Play.Core.Tasks.IOnCompleteListenerInvoker, Tasks")]
		void OnComplete (global::Xamarin.Google.Android.Play.Core.Tasks.Task? p0);
	}
}
