/*
 * Keeps items in an unbalanced binary search tree ordered by an IComparer<T>, and exposes them
 * through ICollection<T>. Add and Contains both walk the tree through Locate. Locate reports
 * either the node that matches or the node under which a new value would hang, and on which side.
 * Enumeration yields items in ascending order through an in-order walk that the nested Node type
 * performs recursively. Add and Clear each bump a version counter, and an enumeration in progress
 * that sees the counter change stops with an exception. An item the comparer finds equal to one
 * already stored is not added again.
 */
namespace LORVITRA.Collections {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using LORVITRA.Delegates;

    public class BinaryTree<T> : ICollection<T> {
        #region Private Constants

        /// <summary>
        /// Format for the message thrown when enumeration detects a change; the placeholder
        /// receives the tree's runtime type name.
        /// </summary>
        private const string CollectionModified_1 = "{0} Collection has been modified";

        /// <summary>
        /// Decides both where an item goes and whether it is already present: a Compare result of 0
        /// counts as a match.
        /// </summary>
        private readonly IComparer<T> _Comparer;

        #endregion

        /// <summary>
        /// Null only while the tree is empty; Locate and Add use the null root to recognise that
        /// case.
        /// </summary>
        private Node _Root;
        private int _Count;
        /// <summary>
        /// Incremented through IncreaseVersion on every change; an enumerator compares it with the
        /// value it captured when it started.
        /// </summary>
        private int _Version;

        public BinaryTree() {
            _Comparer = Comparer<T>.Default;
        }

        /// <summary>
        /// A null comparer is rejected here, before any Compare call can need it.
        /// </summary>
        public BinaryTree(IComparer<T> comparer) {
            if( object.ReferenceEquals(null, comparer) ) {
                throw new ArgumentNullException("comparer");
            }

            _Comparer = comparer;
        }

        public BinaryTree(Comparison<T> comparison) {
            if( object.ReferenceEquals(null, comparison) ) {
                throw new ArgumentNullException("comparison");
            }

            _Comparer = DelegateUtils.ToComparer<T>(comparison);
        }

        /// <summary>
        /// Walks down from the root, returning true with locatedNode set to the match, or false
        /// with locatedNode set to the last node visited and shouldBeLeftChild naming its free
        /// side. Example: for root 5 with left child 3, Locate(4) compares 4 with 5 and goes left,
        /// then compares 4 with 3 and finds no right child, so it returns false with locatedNode 3
        /// and shouldBeLeftChild false.
        /// </summary>
        protected virtual bool Locate(T value, out Node parentNode, out Node locatedNode, out bool shouldBeLeftChild) {
            Node currentNode = _Root;

            // Clearing all outputs first means an empty tree returns false with locatedNode null,
            // which Add reads as the signal to create the root.
            parentNode = null;
            locatedNode = null;
            shouldBeLeftChild = false;

            while( currentNode != null ) {
                // if value == currentNode.Value found it...
                int cmpResult = _Comparer.Compare(value, currentNode.Value);
                // On a match, parentNode still holds the node above it, or null when the match is
                // the root, because parentNode is moved only after this test.
                if( cmpResult == 0 ) {
                    locatedNode = currentNode;
                    return true;
                }

                // otherwise, cycle to the left or to the right...
                parentNode = currentNode;
                // Values that compare smaller go left; equal values have already returned, so
                // every remaining value goes right.
                if( cmpResult < 0 ) {
                    if( currentNode.LeftChild != null ) {
                        currentNode = currentNode.LeftChild;
                    }
                    else {
                        // The left side is free, so this node becomes the attachment point;
                        // parentNode equals locatedNode in this case.
                        locatedNode = currentNode;
                        shouldBeLeftChild = true;
                        return false;
                    }
                }
                else {
                    if( currentNode.RightChild != null ) {
                        currentNode = currentNode.RightChild;
                    }
                    else {
                        locatedNode = currentNode;
                        shouldBeLeftChild = false;
                        return false;
                    }
                }
            }

            // Reached only when the root is null, because every other path returns from inside the
            // loop.
            return false;
        }

        /// <summary>
        /// Virtual so that a subclass can track changes as well; enumerators depend on the counter
        /// changing with each Add and Clear.
        /// </summary>
        protected virtual void IncreaseVersion() {
            _Version += 1;
        }

        #region ICollection<T> Members

        /// <summary>
        /// Inserts the item as a new leaf at the spot Locate finds; an item already present leaves
        /// the tree, Count and version untouched. Example: adding 5, 3, 8 and then 3 again leaves
        /// Count at 3.
        /// </summary>
        public void Add(T item) {
            Node parentNode;
            Node locatedNode;
            bool shouldBeLeftChild;

            bool found = Locate(item, out parentNode, out locatedNode, out shouldBeLeftChild);

            // if the tree is empty, root it on this node...
            if( !found && locatedNode == null ) {
                _Root = new Node(item);
                _Count = 1;

                IncreaseVersion();
            }
            else if( !found ) {
                // Locate found this side empty, so assigning the new node here never overwrites a
                // subtree.
                if( shouldBeLeftChild ) {
                    locatedNode.LeftChild = new Node(item);
                }
                else {
                    locatedNode.RightChild = new Node(item);
                }
                _Count += 1;

                IncreaseVersion();
            }
        }

        /// <summary>
        /// Dropping the root detaches every node at once, and the version bump makes a live
        /// enumerator throw on its next step.
        /// </summary>
        public void Clear() {
            _Root = null;
            _Count = 0;

            IncreaseVersion();
        }

        public bool Contains(T item) {
            Node parentNode;
            Node locatedNode;
            bool shouldBeLeftChild;

            if( Locate(item, out parentNode, out locatedNode, out shouldBeLeftChild) ) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes items in ascending order starting at arrayIndex; if the array is too short, array
        /// indexing itself throws partway through the copy.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex) {
            foreach( T item in this ) {
                array[arrayIndex++] = item;
            }
        }

        public int Count {
            get {
                return _Count;
            }
        }

        public bool IsReadOnly {
            get {
                return false;
            }
        }

        public bool Remove(T item) {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IEnumerable<T> Members

        /// <summary>
        /// As an iterator, this body starts only on the first MoveNext, so the version is captured
        /// then. The check before each yield catches an Add or Clear made since the previous item.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            Node currentNode = _Root;
            if( currentNode != null ) {
                int version = _Version;
                foreach( T item in currentNode ) {
                    if( _Version != version ) {
                        throw new InvalidOperationException(string.Format(CollectionModified_1, GetType().FullName));
                    }

                    yield return item;
                }
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// One tree node holding a value and two child links. Its members are virtual and the type
        /// is protected, so subclasses of the tree can extend nodes.
        /// </summary>
        protected class Node : IEnumerable<T> {
            private T _Value;
            private Node _LeftChild;
            private Node _RightChild;

            public Node(T value)
                : this(value, null, null) {
            }

            public Node(T value, Node leftChild, Node rightChild) {
                _Value = value;
                _LeftChild = leftChild;
                _RightChild = rightChild;
            }

            #region Public Properties

            public virtual T Value {
                get {
                    return _Value;
                }
                set {
                    _Value = value;
                }
            }

            public virtual Node LeftChild {
                get {
                    return _LeftChild;
                }
                set {
                    _LeftChild = value;
                }
            }

            public virtual Node RightChild {
                get {
                    return _RightChild;
                }
                set {
                    _RightChild = value;
                }
            }

            #endregion

            #region IEnumerable<T> Members

            /// <summary>
            /// In-order walk: left subtree, then this value, then right subtree. Each item passes
            /// up through one nested iterator per level, so each step costs time in proportion to
            /// the node's depth.
            /// </summary>
            public IEnumerator<T> GetEnumerator() {
                if( _LeftChild != null ) {
                    foreach( T item in _LeftChild ) {
                        yield return item;
                    }
                }

                yield return _Value;

                if( _RightChild != null ) {
                    foreach( T item in _RightChild ) {
                        yield return item;
                    }
                }
            }

            #endregion

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator() {
                return GetEnumerator();
            }

            #endregion
        }
    }
}
