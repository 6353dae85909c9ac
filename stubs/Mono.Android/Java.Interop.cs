/*
 * Stand-in for the Android runtime (Java.Interop): the peer-member types that tie a managed type
 * to its Java class, and the creation of a managed peer's Java object.
 */
using System;
using Android.Runtime;

namespace Java.Interop
{
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters) {}
	}

	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	public class JniType {
		internal JniType (JavaClass type) { PeerReference = new JniObjectReference (JavaVM.NewRef (type, true)); }
		public JniObjectReference PeerReference { get; }
	}

	public class JniInstanceMethods {
		// Makes the Java object of a managed peer, of the Java class made for its managed type.
		public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JValue* parameters)
			=> new JniObjectReference (JavaVM.NewRef (new JavaObject (JavaVM.ClassFor (declaringType)), false));

		public unsafe void FinishCreateInstance (string constructorSignature, IJavaObject self, JValue* parameters)
			=> JavaVM.Get (self.Handle).Peer = self;
	}

	public class JniPeerMembers {
		// The Java class gets the methods that the managed type's [Register] attributes declare.
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			var type = JavaVM.FindClass (jniPeerTypeName);
			foreach (var (_, register) in JavaVM.Registered (managedPeerType))
				type.Methods.TryAdd (register.Name + register.Signature, null);
			JniPeerType = new JniType (type);
			ManagedPeerType = managedPeerType;
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods ();
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
	}
}
