/*
 * The managed form of the Java success listener. Java's onSuccess calls on a managed implementation
 * reach it through the invoker's handler that the Register connector names; a Java
 * implementation is wrapped by the invoker.
 */
using System;
using Android.Runtime;

namespace Xamarin.Google.Android.Play.Core.Tasks
{
	[Register ("com/google/android/play/core/tasks/OnSuccessListener", "", "Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListenerInvoker")]
	public interface IOnSuccessListener : global::Android.Runtime.IJavaObject {

		[Register ("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler:Xamarin.Google.Android.Play.Core.Tasks.IOnSuccessListenerInvoker, Tasks")]
		void OnSuccess (global::Java.Lang.Object? p0);
	}
}
