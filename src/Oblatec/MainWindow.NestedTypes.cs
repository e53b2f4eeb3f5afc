/*
 * Nested helpers for MainWindow. The string helpers take an accumulator and return it extended,
 * either by one character built from an int code or by a text plus a fixed five-character suffix,
 * which suits them to fold-style callbacks. Two filter objects capture a book id and test a
 * BookData or a string against it. The iterator returns each logical child of a root and then
 * whatever EnumerateDescendants yields for that child. Its SourceRoot must be set before
 * GetEnumerator is called.
 */
using Oblatec.library;
using Oblatec.uc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;

namespace Oblatec
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private sealed partial class FuncCache
        {
            /// <summary>
            /// Casts the int code to a char and appends it. For example, current "ab" with i 99
            /// gives "abc". The other single-character helpers below work the same way.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendLogoutKey1(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendLogoutKey2(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            /// <summary>
            /// Appends i and then the fixed suffix, so every chained call leaves the result ending
            /// in that suffix. A null i adds nothing but the suffix, because string concatenation
            /// treats null as empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendTextWithSuffix(string current, string i)
            {
                return current + i + "nzjZA";
            }
            /// <summary>
            /// Same concatenation as AppendTextWithSuffix, kept as a separate callback.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendText(string current, string t)
            {
                return current + t + "nzjZA";
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendLetter(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendLogoutKey3(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendSyncKey1(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendSyncKey2(string current, int i)
            {
                return current + ((char)i).ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string AppendSyncKey3(string current, int i)
            {
                return current + ((char)i).ToString();
            }
        }
        /// <summary>
        /// Captures a book id as text so MatchesBookId can be used as a predicate over BookData.
        /// </summary>
        private sealed class BookIdFilter
        {
            public string bookId;
            public Func<BookData, bool> BookPredicate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesBookId(BookData bd)
            {
                // Uses ordinal string equality on the id's text form. EbookId 42 matches "42" but
                // not "042" or " 42".
                return bd.EbookId.ToString() == bookId;
            }
        }
        /// <summary>
        /// Hand-built iterator that serves as both enumerable and enumerator. For each
        /// DependencyObject child of root it first yields the child itself, then every item from
        /// EnumerateDescendants(child), before it moves to the next child.
        /// </summary>
        private sealed class LogicalChildIterator : IEnumerable<DependencyObject>, IEnumerable, IEnumerator<DependencyObject>, IDisposable, IEnumerator
        {
            /// <summary>
            /// State values: -2 means fresh and waiting for GetEnumerator, 0 means not started, 1
            /// means a child was just yielded, 2 means a nested item was just yielded, -3 means
            /// inside the child loop, -4 means inside the nested loop, and -1 means finished.
            /// </summary>
            private int state;
            private DependencyObject current;
            private int initialThreadId;
            private DependencyObject root;
            public DependencyObject SourceRoot;
            private IEnumerator<DependencyObject> childEnumerator;
            private DependencyObject currentParent;
            private IEnumerator<DependencyObject> nestedEnumerator;
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public LogicalChildIterator(int state)
            {
                this.state = state;
                // The creating thread's id lets GetEnumerator reuse this instance only on that
                // thread.
                initialThreadId = Thread.CurrentThread.ManagedThreadId;
            }
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            void IDisposable.Dispose()
            {
                // Only states that hold open enumerators need cleanup. The nested enumerator is
                // closed first. The child enumerator is closed in the finally block, so it is
                // released even if disposing the nested one throws.
                int num = state;
                if (num != -4 && num != -3 && num != 1 && num != 2)
                {
                    return;
                }
                try
                {
                    if (num == -4 || num == 2)
                    {
                        DisposeNestedEnumerator();
                    }
                }
                finally
                {
                    DisposeChildEnumerator();
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            bool IEnumerator.MoveNext()
            {
                bool completed = false;
                try
                {
                    switch (state)
                    {
                        case 0:
                            state = -1;
                            // OfType drops logical children that are not DependencyObjects, such
                            // as plain string content.
                            childEnumerator = LogicalTreeHelper.GetChildren(root).OfType<DependencyObject>().GetEnumerator();
                            state = -3;
                            break;
                        case 1:
                            state = -3;
                            // Descent into a child starts on the MoveNext call after the child
                            // itself was returned, so a parent always comes before its
                            // descendants.
                            nestedEnumerator = EnumerateDescendants(currentParent).GetEnumerator();
                            state = -4;
                            break;
                        case 2:
                            state = -4;
                            break;
                        default:
                            completed = true;
                            return false;
                    }
                    if (state == -4)
                    {
                        if (nestedEnumerator.MoveNext())
                        {
                            current = nestedEnumerator.Current;
                            state = 2;
                            completed = true;
                            return true;
                        }
                        // Once the nested enumerator is exhausted it is released, and control
                        // falls through to advance to the next child.
                        DisposeNestedEnumerator();
                        nestedEnumerator = null;
                        currentParent = null;
                    }
                    if (childEnumerator.MoveNext())
                    {
                        currentParent = childEnumerator.Current;
                        current = currentParent;
                        state = 1;
                        completed = true;
                        return true;
                    }
                    DisposeChildEnumerator();
                    childEnumerator = null;
                    completed = true;
                    return false;
                }
                finally
                {
                    // completed stays false only when an exception escaped. Both enumerators are
                    // then disposed before the exception propagates.
                    if (!completed)
                    {
                        ((IDisposable)this).Dispose();
                    }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void DisposeChildEnumerator()
            {
                // Setting -1 first makes any later MoveNext return false, even after disposal.
                state = -1;
                if (childEnumerator != null)
                {
                    childEnumerator.Dispose();
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void DisposeNestedEnumerator()
            {
                // Returns to the child-loop state, so Dispose and MoveNext still know the child
                // enumerator is open.
                state = -3;
                if (nestedEnumerator != null)
                {
                    nestedEnumerator.Dispose();
                }
            }
            DependencyObject IEnumerator<DependencyObject>.Current
            {
                [DebuggerHidden]
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.current;
                }
            }
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            void IEnumerator.Reset()
            {
                // Reset is unsupported; to enumerate again, call GetEnumerator on the enumerable.
                throw new NotSupportedException();
            }
            object IEnumerator.Current
            {
                [DebuggerHidden]
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.current;
                }
            }
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            IEnumerator<DependencyObject> IEnumerable<DependencyObject>.GetEnumerator()
            {
                MainWindow.LogicalChildIterator iterator;
                // The first enumeration on the creating thread reuses this object. Any other call
                // gets a new instance, so concurrent or repeated enumerations never share state.
                if (this.state == -2 && this.initialThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    this.state = 0;
                    iterator = this;
                }
                else
                {
                    iterator = new MainWindow.LogicalChildIterator(0);
                }
                // root is copied from SourceRoot only at this point, so changing SourceRoot later
                // does not affect enumerators already handed out.
                iterator.root = this.SourceRoot;
                return iterator;
            }
            [DebuggerHidden]
            [MethodImpl(MethodImplOptions.NoInlining)]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<DependencyObject>)this).GetEnumerator();
            }
        }
        /// <summary>
        /// Captures a numeric book id for a prefix test on strings.
        /// </summary>
        private sealed class BookIdPrefixFilter
        {
            public int bookId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool DoesNotStartWithBookId(string t)
            {
                // Returns true when t does not begin with the decimal form of bookId. With bookId
                // 12, "12_a" gives false, and so does "123_a", because any id that shares the
                // prefix also counts as a match. A null t throws.
                return !t.StartsWith(bookId.ToString());
            }
        }
    }
}
