/*
 * The Java host's part of the example, played through the stand-in in stubs/: a Java listener
 * class that implements all three listener interfaces, a Java executor, and a Java task class
 * whose addOn...Listener methods call the listener back at once and return the task. Every call
 * that reaches one of these Java methods is printed and kept in Calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Example
{
	public static class JavaSide {
		public static readonly string Listener = "example/JavaListener";
		public static readonly string Executor = "example/JavaExecutor";
		public static readonly string JavaTask = "example/JavaTask";
		public const string OnComplete = "(Lcom/google/android/play/core/tasks/Task;)V";
		public const string OnFailure = "(Ljava/lang/Exception;)V";
		public const string OnSuccess = "(Ljava/lang/Object;)V";

		// Every call that reached a Java method here, with its arguments.
		public static readonly List<(string Name, IntPtr [] Args)> Calls = new ();
		// What the Java task reports as its exception and result.
		public static readonly IntPtr Failure = JavaVM.NewObject ("java/lang/Exception");
		public static readonly IntPtr Result = JavaVM.NewObject ("java/lang/Object");

		static JavaSide ()
		{
			JavaVM.DefineClass (Listener, "java/lang/Object", new [] { "com/google/android/play/core/tasks/OnCompleteListener", "com/google/android/play/core/tasks/OnFailureListener", "com/google/android/play/core/tasks/OnSuccessListener" },
				("onComplete", OnComplete, Record ("onComplete", (self, args) => null)),
				("onFailure", OnFailure, Record ("onFailure", (self, args) => null)),
				("onSuccess", OnSuccess, Record ("onSuccess", (self, args) => null)));
			JavaVM.DefineClass (Executor, "java/lang/Object", new [] { "java/util/concurrent/Executor" });
			JavaVM.DefineClass (JavaTask, "com/google/android/play/core/tasks/Task", new string [0],
				TaskCalls (IntPtr.Zero, IntPtr.Zero, IntPtr.Zero).Select (c => (c.Name, c.Signature, Record (c.Name, c.Name switch {
					"isComplete" => (self, args) => true,
					"isSuccessful" => (self, args) => false,
					"getException" => (self, args) => JavaVM.NewLocalRef (Failure),
					"getResult" => (self, args) => JavaVM.NewLocalRef (Result),
					"addOnCompleteListener" => CallBack ("onComplete", OnComplete, self => self),
					"addOnFailureListener" => CallBack ("onFailure", OnFailure, self => Failure),
					_ => CallBack ("onSuccess", OnSuccess, self => Result),
				}))).ToArray ());
		}

		// The eleven Java methods of a task, with the arguments that Java passes to each.
		public static (string Name, string Signature, IntPtr [] Args) [] TaskCalls (IntPtr listener, IntPtr executor, IntPtr type) => new [] {
			("getException", "()Ljava/lang/Exception;", new IntPtr [0]),
			("isComplete", "()Z", new IntPtr [0]),
			("isSuccessful", "()Z", new IntPtr [0]),
			("getResult", "()Ljava/lang/Object;", new IntPtr [0]),
			("getResult", "(Ljava/lang/Class;)Ljava/lang/Object;", new [] { type }),
			("addOnCompleteListener", "(Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", new [] { listener }),
			("addOnCompleteListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnCompleteListener;)Lcom/google/android/play/core/tasks/Task;", new [] { executor, listener }),
			("addOnFailureListener", "(Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", new [] { listener }),
			("addOnFailureListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnFailureListener;)Lcom/google/android/play/core/tasks/Task;", new [] { executor, listener }),
			("addOnSuccessListener", "(Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", new [] { listener }),
			("addOnSuccessListener", "(Ljava/util/concurrent/Executor;Lcom/google/android/play/core/tasks/OnSuccessListener;)Lcom/google/android/play/core/tasks/Task;", new [] { executor, listener }),
		};

		// A Java value as the example prints it: a boolean, null, or the Java class of the object.
		public static string Describe (object? value)
			=> value is IntPtr handle ? (handle == IntPtr.Zero ? "null" : JNIEnv.GetClassNameFromInstance (handle)) : $"{value}";

		static JavaMethod Record (string name, JavaMethod body) => (self, args) => {
			// Java keeps its own reference to each argument it records.
			Calls.Add ((name, args.Select (a => a == IntPtr.Zero ? a : JavaVM.NewLocalRef (a)).ToArray ()));
			Console.WriteLine ($"  Java {name} received ({string.Join (", ", args.Select (a => Describe (a)))})");
			return body (self, args);
		};

		// The listener is the last argument; it gets the task's value, and the task returns itself.
		static JavaMethod CallBack (string name, string signature, Func<IntPtr, IntPtr> value) => (self, args) => {
			JavaVM.Call (args [^1], name, signature, value (self));
			return JavaVM.NewLocalRef (self);
		};
	}
}
