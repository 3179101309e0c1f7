using System;
using System.Collections.Generic;
using System.ComponentModel;
using LidorSystems.IntegralUI.Collections;

namespace QuickStart.Controls.Collections
{
    /// <summary>
    /// <b>Inherited</b> Keeps the collection of all <see cref="ListGroupLite"/> objects.
    /// </summary>
    [Editor("QuickStart.Controls.Design.ListGroupLiteCollectionEditor, LidorSystems.IntegralUI.Design, Version=3.1.0.0, Culture=neutral, PublicKeyToken=6d05f7546ca39490", "System.Drawing.Design.UITypeEditor")]
    public class ListGroupLiteCollection : ObjectCollection
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ListGroupLiteCollection"/>.
        /// </summary>
        public ListGroupLiteCollection()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ListGroupLiteCollection"/> with a specific owner.
        /// </summary>
        /// <param name="owner">An <see cref="object"/> that represents the owner of the list bar.</param>
        public ListGroupLiteCollection(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ListGroupLiteCollection"/> with a specific owner.
        /// </summary>
        /// <param name="owner">An <see cref="ListBarLite"/> that represents the owner of the list bar.</param>
        public ListGroupLiteCollection(ListBarLite owner)
            : base(owner)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a <see cref="ListGroupLite"/> at the specified index.
        /// </summary>
        /// <param name="index">An index of the desired list bar group.</param>
        /// <returns>A <see cref="ListGroupLite"/> at the specified index.</returns>
        /// <exception cref="IndexOutOfRangeException"><b>Index</b> is outside the array bounds.</exception>
        public ListGroupLite this[int index]
        {
            // Returns null rather than throwing when the entry at this index is not a
            // ListGroupLite.
            get { return (this.List[index] as ListGroupLite); }
        }

        /// <summary>
        /// Gets an element by it's key.
        /// </summary>
        /// <value><b>ListGroupLite</b> that represents the item with the specified key.</value>
        public ListGroupLite this[string key]
        {
            get
            {
                // Null or empty keys never match, even if a group has an empty Key.
                if (null == key || key == string.Empty)
                    return null;

                for (int i = 0; i < this.List.Count; i++)
                {
                    // The first group with a matching Key is returned; groups with duplicate keys
                    // after it cannot be reached by key.
                    if (this[i].Key == key)
                        return this[i];
                }
                return null;
            }
        }

        #endregion

        #region Methods

        #region Adding

        /// <summary>
        /// Adds a <see cref="ListGroupLite"/> to the collection.
        /// </summary>
        /// <param name="value">A <see cref="ListGroupLite"/> to add to the collection.</param>
        /// <returns>The zero-based index of the newly added list group to the list bar.</returns>
        public override int Add(object value)
        {
            // A plain string becomes a new group with that text. A null value throws
            // NullReferenceException before base.Add sees it.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new ListGroupLite((string)value);

            return base.Add(value);
        }

        /// <summary>
        /// Adds the elements of a group list or an array to the end of the collection.
        /// </summary>
        /// <param name="values">An <see cref="Object"/> array that specifies the elements to be added to the collection.</param>
        /// <remarks>Array bounds are assumed to be zero base.</remarks>
        /// <exception cref="ArgumentNullException">Parameter values is empty.</exception> 
        public override void AddRange(object[] values)
        {
            if (null == values)
                throw new ArgumentNullException("The values equals null.");

            for (int i = 0; i < values.Length; i++)
            {
                // A null array entry throws NullReferenceException; the groups added before it
                // remain.
                if (values[i].GetType() == typeof(string) || values[i].GetType() == typeof(string))
                    this.Add(new ListGroupLite((string)values[i]));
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
        /// <param name="value">The <see cref="ListGroupLite"/> object to insert.</param>
        public override void Insert(int index, object value)
        {
            // Same string wrapping as Add; a null value throws here.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new ListGroupLite((string)value);
        
            base.Insert(index, value);
        }
        #endregion
        
        /// <summary>
        /// Removes all groups without raising the collection's add or remove events.
        /// </summary>
        internal void ClearAll()
        {
            List.Clear();
        }
        
        #endregion
    }
}
