/*
 * Typed node reference that hands its work to an inner reference, which is either by ID or by node
 * object, so callers can hold an INodeRef<TTarget> however the reference was made. Target, ID,
 * Equals and GetHashCode are all forwarded to the inner reference, so a wrapper compares and
 * hashes as its inner reference does.
 */
using System;
using WhizzEdit.Data.Helpers;

namespace WhizzEdit.Data.Types {
	internal class NodeRefWrapper<TTarget> : INodeRef<TTarget> where TTarget : INode {
		
		private INodeRef<TTarget> node_ref;
		
		public NodeRefWrapper(String id) {
			node_ref = new NodeRefByID<TTarget>(id);
		}
		
		public NodeRefWrapper(TTarget node) {
			node_ref = new NodeRefByNode<TTarget>(node);
		}
		
		/// <summary>
		/// Converts an untyped reference; if its target type does not fit TTarget it becomes an
		/// empty reference by ID instead of throwing. Another wrapper is judged by the reference it
		/// holds.
		/// </summary>
		public NodeRefWrapper(INodeRef node_ref) {
			// Unwraps another wrapper by reading its private node_ref field through reflection, so
			// the type checks below see the real inner reference and not the wrapper.
			if (node_ref.GetType().IsGenericType && node_ref.GetType().GetGenericTypeDefinition() == typeof(NodeRefWrapper<>))
				node_ref = (INodeRef)node_ref.GetType().GetField("node_ref", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(node_ref);
			if (node_ref.GetType().IsGenericType) {
				Type generic_type_definition = node_ref.GetType().GetGenericTypeDefinition();
				Type generic_type_argument;
				// For a by-node reference with a live target, the target's runtime type is tested.
				// Otherwise the reference's declared type argument is tested.
				Boolean is_node_ref = (generic_type_definition == typeof(NodeRefByNode<>) && node_ref.Target != null);
				
				if (is_node_ref) {
					generic_type_argument = node_ref.Target.GetType();
				} else {
					generic_type_argument = node_ref.GetType().GetGenericArguments()[0];
				}
				
				// Example: a by-ID reference typed to a subtype of TTarget is rebuilt as a by-ID
				// reference to TTarget with the same ID.
				if (typeof(TTarget).IsAssignableFrom(generic_type_argument)) {
					if (is_node_ref) {
						this.node_ref = new NodeRefByNode<TTarget>((TTarget)node_ref.Target);
					} else {
						this.node_ref = new NodeRefByID<TTarget>(node_ref.ID);
					}
					
					return;
				}
			}
			
			// Also reached for non-generic references, not only for type mismatches.
			this.node_ref = new NodeRefByID<TTarget>(null);
		}
		
		public TTarget Target {
			get {
				return this.node_ref.Target;
			}
		}
		
		public String ID {
			get {
				return this.node_ref.ID;
			}
		}
		
		/// <summary>
		/// The explicit untyped Target goes through the inner reference's untyped Target.
		/// </summary>
		INode INodeRef.Target {
			get {
				return ((INodeRef)node_ref).Target;
			}
		}
		
		public override bool Equals(object obj) {
			return node_ref.Equals(obj);
		}

		public override int GetHashCode() {
			return node_ref.GetHashCode();
		}		
	}
}
