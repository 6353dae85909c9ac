/*
 * One test for each job in ../shared/jobs.md, then the error paths that the invokers rest on.
 * Java's part is played through the stand-in's Java-side API and the example's Java classes.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Example;
using Java.Interop;
using Java.Util.Concurrent;
using Xamarin.Google.Android.Play.Core.Tasks;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tasks.Tests
{
	/// <summary>
	/// Tests calls across the managed–Java boundary in both directions for a task type and three
	/// listener types. Java-side calls into ManagedTask and ManagedListener go through JavaVM.Call.
	/// Managed calls into Java objects go through wrappers made by Wrap. Every call reaching a Java
	/// listener is appended to the shared JavaSide.Calls list, which tests read through LastCall or
	/// clear before indexing. Test parallelization is disabled for the assembly, and the last three
	/// tests cover the invokers' cast, null and dispose paths.
	/// </summary>
	public class JobTests {
		/// <summary>
		/// Compares JVM identity, not managed identity; actual may be a peer, whose Handle is used,
		/// or a boxed IntPtr returned by JavaVM.Call.
		/// </summary>
		static void AssertSameObject (IntPtr expected, object? actual)
			=> Assert.True (JavaVM.IsSameObject (expected, actual is IJavaObject peer ? peer.Handle : (IntPtr) actual!));

		/// <summary>
		/// TransferLocalRef hands the local reference to the wrapper, so a handle passed here must
		/// not be wrapped again or used afterwards.
		/// </summary>
		static T Wrap<T> (IntPtr handle) where T : class, IJavaObject
			=> Java.Lang.Object.GetObject<T> (handle, JniHandleOwnership.TransferLocalRef)!;

		/// <summary>
		/// Newest entry of JavaSide.Calls, so it must be read right after the call under test.
		/// </summary>
		static (string Name, IntPtr [] Args) LastCall => JavaSide.Calls [^1];

		[Fact]
		public void JavaCallsEveryMethodOfManagedTask ()
		{
			var task = new ManagedTask { Failure = new Java.Lang.Exception (), Result = new Java.Lang.Object () };
			// The listener's class serves as the Class argument of getResult, which the task
			// records as Received[0].
			IntPtr listener = JavaVM.NewObject (JavaSide.Listener), executor = JavaVM.NewObject (JavaSide.Executor), type = JNIEnv.GetObjectClass (listener);
			// Clears entries left by earlier tests or setup, so that Calls indexes line up with
			// the six listener calls below.
			JavaSide.Calls.Clear ();

			// TaskCalls supplies name, JNI signature and arguments for each task method, invoked
			// from the Java side on the managed task.
			var results = JavaSide.TaskCalls (listener, executor, type).Select (c => JavaVM.Call (task.Handle, c.Name, c.Signature, c.Args)).ToArray ();

			AssertSameObject (task.Failure.Handle, results [0]);
			// Slots 1 and 2 are the two boolean queries, expected true then false.
			Assert.Equal (new object? [] { true, false }, results [1..3]);
			AssertSameObject (task.Result.Handle, results [3]);
			AssertSameObject (task.Result.Handle, results [4]);
			// Every add-listener call returns the task itself.
			Assert.All (results [5..], r => AssertSameObject (task.Handle, r));
			Assert.Equal (new [] { "onComplete", "onComplete", "onFailure", "onFailure", "onSuccess", "onSuccess" }, JavaSide.Calls.Select (c => c.Name));
			// The handles are doubled to task, task, failure, failure, result, result, one per
			// recorded call, because each listener kind is added without and with an executor.
			Assert.All (new [] { task.Handle, task.Failure.Handle, task.Result.Handle }.SelectMany (h => new [] { h, h }).Zip (JavaSide.Calls), p => AssertSameObject (p.First, p.Second.Args [0]));
			AssertSameObject (type, task.Received [0]);
			Assert.All (task.Received.Skip (1), r => AssertSameObject (r is IExecutor ? executor : listener, r));
		}

		[Fact]
		public void ManagedCodeCallsJavaCompleteListener ()
		{
			var task = new ManagedTask ();
			Wrap<IOnCompleteListener> (JavaVM.NewObject (JavaSide.Listener)).OnComplete (task);
			Assert.Equal ("onComplete", LastCall.Name);
			AssertSameObject (task.Handle, LastCall.Args [0]);
		}

		[Fact]
		public void ManagedCodeCallsJavaFailureListener ()
		{
			var failure = new Java.Lang.Exception ();
			Wrap<IOnFailureListener> (JavaVM.NewObject (JavaSide.Listener)).OnFailure (failure);
			Assert.Equal ("onFailure", LastCall.Name);
			AssertSameObject (failure.Handle, LastCall.Args [0]);
		}

		[Fact]
		public void ManagedCodeCallsJavaSuccessListener ()
		{
			var result = new Java.Lang.Object ();
			Wrap<IOnSuccessListener> (JavaVM.NewObject (JavaSide.Listener)).OnSuccess (result);
			Assert.Equal ("onSuccess", LastCall.Name);
			AssertSameObject (result.Handle, LastCall.Args [0]);
		}

		[Fact]
		public void JavaCallsManagedCompleteListener ()
		{
			var listener = new ManagedListener ();
			var task = new ManagedTask ();
			IntPtr javaTask = JavaVM.NewObject (JavaSide.JavaTask);
			// Covers a managed peer, a task created in Java and a null argument.
			foreach (var argument in new [] { task.Handle, javaTask, IntPtr.Zero })
				JavaVM.Call (listener.Handle, "onComplete", JavaSide.OnComplete, argument);

			Assert.Same (task, listener.Received [0]);
			// A Java-created task reaches managed code wrapped in a TaskInvoker, not as a
			// ManagedTask.
			Assert.Equal ("TaskInvoker", listener.Received [1]!.GetType ().Name);
			AssertSameObject (javaTask, listener.Received [1]);
			Assert.Null (listener.Received [2]);
		}

		[Fact]
		public void JavaCallsManagedFailureListener ()
		{
			var listener = new ManagedListener ();
			JavaVM.Call (listener.Handle, "onFailure", JavaSide.OnFailure, JavaSide.Failure);
			Assert.IsType<Java.Lang.Exception> (listener.Received [0]);
			AssertSameObject (JavaSide.Failure, listener.Received [0]);
		}

		[Fact]
		public void JavaCallsManagedSuccessListener ()
		{
			var listener = new ManagedListener ();
			JavaVM.Call (listener.Handle, "onSuccess", JavaSide.OnSuccess, JavaSide.Result);
			Assert.IsType<Java.Lang.Object> (listener.Received [0]);
			AssertSameObject (JavaSide.Result, listener.Received [0]);
		}

		[Fact]
		public void ManagedCodeUsesJavaCreatedTask ()
		{
			var task = Wrap<Task> (JavaVM.NewObject (JavaSide.JavaTask));
			var type = Wrap<Java.Lang.Class> (JNIEnv.GetObjectClass (JavaSide.Result));
			var executor = Wrap<IExecutor> (JavaVM.NewObject (JavaSide.Executor));
			var listener = new ManagedListener ();

			Assert.Equal ("TaskInvoker", task.GetType ().Name);
			Assert.True (task.IsComplete);
			Assert.False (task.IsSuccessful);
			AssertSameObject (JavaSide.Failure, task.Exception);
			// RawResult is non-public, so it is read by reflection.
			AssertSameObject (JavaSide.Result, typeof (Task).GetProperty ("RawResult", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue (task));
			AssertSameObject (JavaSide.Result, task.GetResult (type));
			// getResult(Class) passes the class handle as the first argument of the Java call.
			AssertSameObject (type.Handle, LastCall.Args [0]);

			var adds = new Func<Task?> [] {
				() => task.AddOnCompleteListener (listener), () => task.AddOnCompleteListener (executor, listener),
				() => task.AddOnFailureListener (listener), () => task.AddOnFailureListener (executor, listener),
				() => task.AddOnSuccessListener (listener), () => task.AddOnSuccessListener (executor, listener),
			};
			// Odd indexes are the executor overloads, whose executor argument comes first; the
			// listener is always the last argument.
			for (int i = 0; i < adds.Length; i++) {
				AssertSameObject (task.Handle, adds [i] ());
				AssertSameObject (listener.Handle, LastCall.Args [^1]);
				if (i % 2 == 1)
					AssertSameObject (executor.Handle, LastCall.Args [0]);
			}
			// Received fills in pairs: i / 2 maps 0 and 1 to the task, 2 and 3 to the failure, and
			// 4 and 5 to the result.
			Assert.All (listener.Received, (r, i) => AssertSameObject (new [] { task.Handle, JavaSide.Failure, JavaSide.Result } [i / 2], r));
		}

		static readonly Func<IntPtr, IJavaObject> [] invokers = {
			h => Wrap<IOnCompleteListener> (h), h => Wrap<IOnFailureListener> (h), h => Wrap<IOnSuccessListener> (h),
		};

		[Fact]
		public void InvokersRefuseAnotherJavaClass ()
		{
			foreach (var wrap in invokers) {
				// The object is an executor, so wrapping it as any listener must fail, with an
				// error naming its Java class.
				var error = Assert.Throws<InvalidCastException> (() => wrap (JavaVM.NewObject (JavaSide.Executor)));
				Assert.Contains ("example.JavaExecutor", error.Message);
			}
		}

		[Fact]
		public void InvokersPassNullAsZero ()
		{
			IntPtr handle = JavaVM.NewObject (JavaSide.Listener);
			// Each Wrap consumes a local reference, so the first two wraps get fresh copies and
			// the last one takes the original handle.
			Wrap<IOnCompleteListener> (JavaVM.NewLocalRef (handle)).OnComplete (null);
			Assert.Equal (IntPtr.Zero, LastCall.Args [0]);
			Wrap<IOnFailureListener> (JavaVM.NewLocalRef (handle)).OnFailure (null);
			Assert.Equal (IntPtr.Zero, LastCall.Args [0]);
			Wrap<IOnSuccessListener> (handle).OnSuccess (null);
			Assert.Equal (IntPtr.Zero, LastCall.Args [0]);
		}

		[Fact]
		public void InvokerDisposeReleasesClassReferenceOnce ()
		{
			foreach (var wrap in invokers) {
				var listener = (IDisposable) wrap (JavaVM.NewObject (JavaSide.Listener));
				// Counted after wrapping; after both Dispose calls the count must have fallen by
				// exactly two, so the second Dispose releases nothing more.
				int live = JavaVM.References;
				listener.Dispose ();
				listener.Dispose ();
				Assert.Equal (live - 2, JavaVM.References);
			}
		}
	}
}
