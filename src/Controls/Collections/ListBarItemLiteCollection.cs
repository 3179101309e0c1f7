using System;
using System.Collections.Generic;
using LidorSystems.IntegralUI.Collections;

namespace QuickStart.Controls.Collections
{
    /// <summary>
    /// <b>Inherited</b> Keeps the collection of all <see cref="ListBarItemLite"/> objects.
    /// </summary>
    public class ListBarItemLiteCollection : ObjectCollection
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ListBarItemLiteCollection"/>.
        /// </summary>
        public ListBarItemLiteCollection()
            : base()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ListBarItemLiteCollection"/> with a specific owner.
        /// </summary>
        /// <param name="owner">An <see cref="object"/> that represents the owner of the list bar.</param>
        public ListBarItemLiteCollection(object owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ListBarItemLiteCollection"/> with a specific owner.
        /// </summary>
        /// <param name="owner">An <see cref="ListBarLite"/> that represents the owner of the list bar.</param>
        public ListBarItemLiteCollection(ListBarLite owner)
            : base(owner)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns a <see cref="ListBarItemLite"/> at the specified index.
        /// </summary>
        /// <param name="index">An index of the desired list bar item.</param>
        /// <returns>A <see cref="ListBarItemLite"/> at the specified index.</returns>
        /// <exception cref="IndexOutOfRangeException"><b>Index</b> is outside the array bounds.</exception>
        public ListBarItemLite this[int index]
        {
            // Returns null rather than throwing when the entry at this index is not a
            // ListBarItemLite.
            get { return (this.List[index] as ListBarItemLite); }
        }

        /// <summary>
        /// Gets an element by it's key.
        /// </summary>
        /// <value><b>ListBarItemLite</b> that represents the item with the specified key.</value>
        public ListBarItemLite this[string key]
        {
            get
            {
                // Null or empty keys never match, even if an item has an empty Key.
                if (null == key || key == string.Empty)
                    return null;

                for (int i = 0; i < this.List.Count; i++)
                {
                    // The first item with a matching Key is returned; later duplicates cannot be
                    // reached by key.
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
        /// Adds a <see cref="ListBarItemLite"/> to the collection.
        /// </summary>
        /// <param name="value">A <see cref="ListBarItemLite"/> to add to the collection.</param>
        /// <returns>The zero-based index of the newly added list group to the list bar.</returns>
        public override int Add(object value)
        {
            // A plain string becomes a new item with that text. A null value throws
            // NullReferenceException here, before any base check.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new ListBarItemLite((string)value);

            return base.Add(value);
        }

        /// <summary>
        /// Adds the elements of a item list or an array to the end of the collection.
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
                // A null entry throws NullReferenceException; earlier entries stay added.
                if (values[i].GetType() == typeof(string) || values[i].GetType() == typeof(string))
                    this.Add(new ListBarItemLite((string)values[i]));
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
        /// <param name="value">The <see cref="ListBarItemLite"/> object to insert.</param>
        public override void Insert(int index, object value)
        {
            // Same string wrapping as Add, so strings can be inserted at any position.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(string))
                value = new ListBarItemLite((string)value);

            base.Insert(index, value);
        }
        #endregion
        
        /// <summary>
        /// Clears the list directly, raising none of the collection's add or remove events.
        /// </summary>
        internal void ClearAll()
        {
            List.Clear();
        }

        #endregion
    }
}
