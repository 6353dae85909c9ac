/*
 * The example: a .NET task and .NET listeners that Java calls, and Java listeners and a Java task
 * that .NET calls through the binding, with the Java side played by the stand-in in stubs/. Each
 * call prints what it received.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Util.Concurrent;
using Xamarin.Google.Android.Play.Core.Tasks;

namespace Example
{
	// A .NET task: each AddOn...Listener call hands the listener the task's value at once and
	// returns the task. Received keeps every argument that Java's calls brought.
	public class ManagedTask : Task {
		/// <summary>
		/// Every argument that Java's calls bring, in call order; an executor overload adds the
		/// executor and then, through the one-argument overload, the listener, so it adds two
		/// entries.
		/// </summary>
		public readonly List<object?> Received = new ();
		public Java.Lang.Exception? Failure;
		public Java.Lang.Object? Result;

		/// <summary>
		/// Exception, IsSuccessful and the results all read these two fields, so setting Failure
		/// makes the task report failure; Main sets both, so the task is complete but not
		/// successful.
		/// </summary>
		public override Java.Lang.Exception? Exception => Failure;
		public override bool IsComplete => true;
		public override bool IsSuccessful => Failure == null;
		protected override Java.Lang.Object? RawResult => Result;

		public override Java.Lang.Object? GetResult (Java.Lang.Class p0) { Received.Add (p0); return Result; }
		/// <summary>
		/// The listener is called synchronously, before this returns, with the task itself as its
		/// argument.
		/// </summary>
		public override Task? AddOnCompleteListener (IOnCompleteListener p0) { Received.Add (p0); p0.OnComplete (this); return this; }
		/// <summary>
		/// The executor is recorded but never used to run the callback.
		/// </summary>
		public override Task? AddOnCompleteListener (IExecutor p0, IOnCompleteListener p1) { Received.Add (p0); return AddOnCompleteListener (p1); }
		public override Task? AddOnFailureListener (IOnFailureListener p0) { Received.Add (p0); p0.OnFailure (Failure); return this; }
		public override Task? AddOnFailureListener (IExecutor p0, IOnFailureListener p1) { Received.Add (p0); return AddOnFailureListener (p1); }
		public override Task? AddOnSuccessListener (IOnSuccessListener p0) { Received.Add (p0); p0.OnSuccess (Result); return this; }
		public override Task? AddOnSuccessListener (IExecutor p0, IOnSuccessListener p1) { Received.Add (p0); return AddOnSuccessListener (p1); }
	}

	// .NET listeners that Java calls; Received keeps each argument.
	public class ManagedListener : Java.Lang.Object, IOnCompleteListener, IOnFailureListener, IOnSuccessListener {
		public readonly List<object?> Received = new ();

		public void OnComplete (Task? p0) => Receive ("OnComplete", p0);
		public void OnFailure (Java.Lang.Exception? p0) => Receive ("OnFailure", p0);
		public void OnSuccess (Java.Lang.Object? p0) => Receive ("OnSuccess", p0);

		void Receive (string name, object? value)
		{
			Received.Add (value);
			Console.WriteLine ($"  .NET {name} received {value?.GetType ().Name ?? "null"}");
		}
	}

	static class Program {
		static void Main ()
		{
			// Main keeps both local references for the whole run, so each wrapper below is made
			// with DoNotTransfer and leaves them valid.
			IntPtr javaListener = JavaVM.NewObject (JavaSide.Listener);
			IntPtr executor = JavaVM.NewObject (JavaSide.Executor);
			var task = new ManagedTask { Failure = new Java.Lang.Exception (), Result = new Java.Lang.Object () };

			Console.WriteLine ("Java calls a .NET Task, whose listener calls reach the Java listener:");
			// getResult(Class) gets the class of JavaSide.Result, java/lang/Object; the listener
			// and executor go in signature order, as TaskCalls lists them.
			foreach (var (name, signature, args) in JavaSide.TaskCalls (javaListener, executor, JNIEnv.GetObjectClass (JavaSide.Result)))
				Console.WriteLine ($"  {name}{signature} returned {JavaSide.Describe (JavaVM.Call (task.Handle, name, signature, args))}");

			Console.WriteLine (".NET calls the Java listener through the invokers:");
			// The Java listener has no managed peer, so GetObject makes a new wrapper of the
			// invoker type that the interface's Register attribute names.
			Java.Lang.Object.GetObject<IOnCompleteListener> (javaListener, JniHandleOwnership.DoNotTransfer)!.OnComplete (task);
			// A null argument reaches Java as a zero handle, which the Java side prints as null.
			Java.Lang.Object.GetObject<IOnFailureListener> (javaListener, JniHandleOwnership.DoNotTransfer)!.OnFailure (null);
			Java.Lang.Object.GetObject<IOnSuccessListener> (javaListener, JniHandleOwnership.DoNotTransfer)!.OnSuccess (task.Result);

			Console.WriteLine ("Java calls a .NET listener:");
			var listener = new ManagedListener ();
			// Java passes raw handles: the task's own, the shared Java exception, and zero for
			// null.
			JavaVM.Call (listener.Handle, "onComplete", JavaSide.OnComplete, task.Handle);
			JavaVM.Call (listener.Handle, "onFailure", JavaSide.OnFailure, JavaSide.Failure);
			JavaVM.Call (listener.Handle, "onSuccess", JavaSide.OnSuccess, IntPtr.Zero);

			Console.WriteLine (".NET uses a Java-created Task:");
			// TransferLocalRef hands the new local reference to the wrapper, which deletes it
			// after taking its own; the Java task has no managed peer, so the wrapper is a
			// TaskInvoker.
			var javaTask = Java.Lang.Object.GetObject<Task> (JavaVM.NewObject (JavaSide.JavaTask), JniHandleOwnership.TransferLocalRef)!;
			Console.WriteLine ($"  {javaTask.GetType ().Name}: complete {javaTask.IsComplete}, successful {javaTask.IsSuccessful}, exception {javaTask.Exception?.GetType ().Name}");
			var wrappedExecutor = Java.Lang.Object.GetObject<IExecutor> (executor, JniHandleOwnership.DoNotTransfer)!;
			// The Java task calls the listener back before it returns, so the listener's printout
			// comes first, and the task that each call returns is wrapped anew.
			javaTask.AddOnCompleteListener (listener);
			javaTask.AddOnFailureListener (wrappedExecutor, listener);
			Console.WriteLine ($"  AddOnSuccessListener returned {javaTask.AddOnSuccessListener (listener)?.GetType ().Name}");
		}
	}
}
