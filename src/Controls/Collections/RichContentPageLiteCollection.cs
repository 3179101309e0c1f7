using System;
using System.Collections.Generic;
using System.ComponentModel;
using LidorSystems.IntegralUI.Collections;

namespace QuickStart.Controls.Collections
{
    /// <summary>
    /// <b>Inherited </b>Keeps the collection of all <see cref="RichContentPageLite"/> objects.
    /// </summary>
    [Editor("QuickStart.Controls.Design.RichContentPageLiteCollectionEditor, QuickStart.Controls.RichContentControlLite.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=A774F985D6292F4A", "System.Drawing.Design.UITypeEditor")]
    internal class RichContentPageLiteCollection: ObjectCollection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RichContentPageLiteCollection"/> class.
        /// </summary>
        public RichContentPageLiteCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichContentPageLiteCollection"/> class with a
        /// specific owner.
        /// </summary>
        /// <param name="owner">An <see cref="object"/> specifying who is the owner.</param>
        public RichContentPageLiteCollection(object owner)
            : base(owner)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets an element by its index.
        /// </summary>
        /// <value><b>RichContentPageLite</b> that represents the page at the specified index.</value>
        public RichContentPageLite this[int index]
        {
            // Returns null rather than throwing when the entry at this index is not a
            // RichContentPageLite; an index out of range still throws.
            get { return (this.List[index] as RichContentPageLite); }
        }

        /// <summary>
        /// Gets an element by it's key.
        /// </summary>
        /// <value><b>RichContentPageLite</b> that represents the page with the specified key.</value>
        public RichContentPageLite this[string key]
        {
            get
            {
                // Null or empty keys never match, even if a page has an empty Key.
                if (null == key || key == string.Empty)
                    return null;

                // Linear scan; the first page whose Key matches wins, so duplicate keys hide later
                // pages.
                for (int i = 0; i < this.List.Count; i++)
                {
                    if (this[i].Key == key)
                        return this[i];
                }
                return null;
            }
        }

        #endregion

        #region Methods

        #region Add

        /// <summary>
        /// Adds a <b>RichContentPageLite</b> object to the end of the collection.
        /// </summary>
        /// <param name="value">The <b>RichContentPageLite</b> object to be added to the end of the collection.</param>
        /// <returns>The index at which the <b>RichContentPageLite</b> object has been added.</returns>
        public override int Add(object value)
        {
            int index = -1;

            if (null == value)
                throw new ArgumentNullException("The value is null.");

            // Plain strings are accepted and wrapped as a new page with that text, so designers
            // and callers can add pages by name.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new RichContentPageLite((string)value);

            ObjectCollectionCancelEventArgs e = new ObjectCollectionCancelEventArgs(value, index, false);

            // Adding is raised before the list changes so a handler can cancel; a cancelled add
            // returns -1 and leaves both lists untouched.
            this.OnAdding(e);

            if (e.Cancel) return index;

            // This override does its own add and events instead of calling base.Add, so base
            // behaviour on add is bypassed here.
            index = base.List.Add(value);

            // Add to NumberedListControl --------------------------
            if (null != Owner)
            {
                // The numbered list is kept in step by position: page N in this collection matches
                // entry N in the owner's list. Insert and Remove keep the same order.
                if (Owner is RichContentControlLite)
                {
                    if (value is RichContentPageLite)
                    {
                        RichContentPageLite page = (RichContentPageLite)value;
                        RichContentControlLite rtx = (RichContentControlLite)Owner;
                        rtx.NumberedListControl.Items.Add(page.Text);
                    }
                }
            }
            // -----------------------------------------------------

            this.OnAdded(new ObjectCollectionEventArgs(value, index));

            // -1 only when the add was cancelled; otherwise the zero-based position of the new
            // page.
            return index;
        }

        /// <summary>
        /// Adds the elements of a object array to the end of the collection.
        /// </summary>
        /// <param name="values">An <b>Object</b> array that specifies the elements to be added to the collection.</param>
        /// <remarks>Array bounds are assumed to be zero base.</remarks>
        /// <exception cref="ArgumentNullException">Parameter values is empty.</exception> 
        public override void AddRange(object[] values)
        {
            if (null == values)
                throw new ArgumentNullException("The values equals null.");

            for (int i = 0; i < values.Length; i++)
            {
                // A null entry in the array throws NullReferenceException here; entries before it
                // are already added.
                if (values[i].GetType() == typeof(string) || values[i].GetType() == typeof(string))
                    this.Add(new RichContentPageLite((string)values[i]));
                else
                    this.Add(values[i]);
            }
        }

        #endregion

        #region Inserting

        /// <summary>
        /// Inserts an item to the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The <see cref="RichContentPageLite"/> object to insert.</param>
        public override void Insert(int index, object value)
        {
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new RichContentPageLite((string)value);

            base.Insert(index, value);

            // Insert into NumberedListControl at the page's position, so the two lists still match
            // by position, and mark the inserted page there when the Added event selected it.
            if (Owner is RichContentControlLite && value is RichContentPageLite && this.Contains(value))
            {
                RichContentControlLite rtx = (RichContentControlLite)Owner;
                rtx.NumberedListControl.Items.Insert(this.IndexOf(value), ((RichContentPageLite)value).Text);
                if (rtx.SelectedPage == value)
                    rtx.NumberedListControl.SelectedIndex = this.IndexOf(value);
            }
        }

        #endregion

        #region Remmoving

        /// <summary>
        /// Removes the first occurrence of a specific object from the collection.
        /// </summary>
        /// <param name="value">The <see cref="RichContentPageLite"/> object to remove from the collection.</param>
        public override bool Remove(object value)
        {
            // An empty collection returns false before the null check, so Remove(null) on an empty
            // collection does not throw.
            if (base.List.Count == 0)
            {
                return false;
            }
            else
            {
                if (null == value) 
                    throw new ArgumentNullException("The value is null");

                if (!this.Contains(value)) 
                    return false;

                // The index is taken before removal so the matching numbered-list entry, and the
                // event args, refer to the old position.
                int index = this.IndexOf(value);
                ObjectCollectionCancelEventArgs e = new ObjectCollectionCancelEventArgs(
                    value, index, false);

                this.OnRemoving(e);

                if (e.Cancel == false)
                {
                    // Remove from NumberedListControl -----------
                    if (null != Owner)
                    {
                        if (Owner is RichContentControlLite)
                        {
                            if (value is RichContentPageLite)
                            {
                                RichContentPageLite page = (RichContentPageLite)value;
                                RichContentControlLite rtx = (RichContentControlLite)Owner;
                                // Guard against the numbered list being shorter, which happens
                                // when pages were cleared without it.
                                if (index >= 0 && index < rtx.NumberedListControl.Items.Count)
                                    rtx.NumberedListControl.Items.RemoveAt(index);
                            }
                        }
                    }
                    // -------------------------------------------

                    base.List.Remove(value);
                    this.OnRemoved(new ObjectCollectionEventArgs(value, index));
                }
                // Also true when a handler cancelled the removal, so the return value only says
                // the page was found.
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Clears the list directly with no Removing/Removed events and without clearing the
        /// owner's numbered list.
        /// </summary>
        internal void ClearAll()
        {
            List.Clear();
        }

        #endregion
    }
}
