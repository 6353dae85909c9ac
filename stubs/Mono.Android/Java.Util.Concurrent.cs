/*
 * Stand-in for the Android runtime (Mono.Android): java.util.concurrent.Executor, which the
 * binding only hands on, and the invoker that wraps a Java executor.
 */
using System;
using Android.Runtime;

namespace Java.Util.Concurrent
{
	[Register ("java/util/concurrent/Executor", "", "Java.Util.Concurrent.IExecutorInvoker")]
	public interface IExecutor : IJavaObject {
	}

	internal class IExecutorInvoker : Java.Lang.Object, IExecutor {
		public IExecutorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
