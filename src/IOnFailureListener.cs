/*
 * The managed form of the Java failure listener. Java's onFailure calls on a managed implementation
 * reach it through the invoker's handler that the Register connector names; a Java
 * implementation is wrapped by the invoker.
 */
using System;
using Android.Runtime;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	[Register ("com/google/android/play/core/tasks/OnFailureListener", "", "Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListenerInvoker")]
	public interface IOnFailureListener : global::Android.Runtime.IJavaObject {

		[Register ("onFailure", "(Ljava/lang/Exception;)V", "GetOnFailure_Ljava_lang_Exception_Handler:Xamarin.Google.Android.Play.Core.Tasks.IOnFailureListenerInvoker, Tasks")]
		void OnFailure (global::Java.Lang.Exception? p0);
	}
}
