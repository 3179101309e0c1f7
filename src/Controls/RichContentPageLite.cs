/*
 * Defines a page of a rich content control and a type converter for it. The page holds a content
 * string, collections of content objects and controls, an optional image list and a word-wrap
 * flag. Content changes pass through a cancelable Changing event, then a Changed event, then a
 * layout update of the parent control. The converter lets the forms designer write the page as a
 * parameterless constructor call.
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Containers;
using LidorSystems.IntegralUI.Collections;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Security;
using System.Security.Permissions;

namespace QuickStart.Controls
{
	[
		DesignerAttribute("QuickStart.Controls.Design.RichContentPageLiteDesigner, QuickStart.Controls.RichContentControlLite.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=A774F985D6292F4A")
	]
	[TypeConverterAttribute(typeof(RichContentPageLiteConverter))]
	internal class RichContentPageLite : ObjectBase
	{
		#region Events
		public event ObjectCancelEventHandler ContentChanging;
		public event ObjectEventHandler ContentChanged;
		public event EventHandler WordWrapChanged;
		#endregion

		#region Declarations
		/// <summary>
		/// Parent returns this field; the page itself never assigns it, so a page stays detached
		/// until other code sets it.
		/// </summary>
		internal RichContentControlLite _parent;

		private string _content = string.Empty;
		private ContentObjectCollection _contentObjects;
		protected ContentObject _contentStructure;
		private ObjectCollection _controls;
		private ImageList _imageList;
		private bool _wordWrap = true;
		#endregion

		#region Constructors
		public RichContentPageLite()
		{
			Initialize();
		}


		public RichContentPageLite(string text):base(text)
		{
			Initialize();
		}


		/// <summary>
		/// Both constructors call this, so the collections exist before any property can be read;
		/// the content-object collection receives this page as its owner.
		/// </summary>
		private void Initialize()
		{
			_contentObjects		= new ContentObjectCollection(this);
			_contentStructure	= new ContentObject();
			_controls			= new ObjectCollection();
		}


		public override void Dispose()
		{
			base.Dispose ();
		}
		#endregion

		#region Properties
		[
			DescriptionAttribute("Specifies the content of the page."),
			CategoryAttribute("Behavior"),
			DefaultValue("")
		]
		public virtual string Content
		{
			get
			{
				return _content;
			}
			set
			{
				if (_content != value)
				{
					// The Changing event receives the current content, not the incoming value;
					// handlers that set Cancel leave the content unchanged and skip both the
					// Changed event and the layout update.
					ObjectCancelEventArgs e = new ObjectCancelEventArgs(_content);
					OnContentChanging(e);

					if (!e.Cancel)
					{
						_content = value;
						OnContentChanged(new ObjectEventArgs(_content));
						// Layout is refreshed only after the Changed handlers have run, so they
						// see the new text before the parent lays out again.
						UpdateParent();
					}
				}
			}
		}


		[
			DefaultValue(null),
			Browsable(false)
		]
		internal ContentObjectCollection ContentObjects
		{
			get
			{
				return _contentObjects;
			}
		}


		[
			DescriptionAttribute("Gets the collection of controls that are assigned to the page."),
			CategoryAttribute("Behavior"),
			Browsable(false)
		]
		public ObjectCollection Controls
		{
			get
			{
				return _controls;
			}
		}


		[
			DescriptionAttribute("Defines the image list for contained objects in the page."),
			DefaultValue(null),
			CategoryAttribute("Appearance")
		]
		public ImageList ImageList
		{
			get
			{
				return _imageList;
			}
			set
			{
				if (_imageList != value)
				{
					// Assigning a new image list raises no event and does not repaint or relayout
					// the parent.
					_imageList = value;
				}
			}
		}


		[
			CategoryAttribute("Behavior"),
			DescriptionAttribute("Determines whether the content objects will be automatically divided in multiple lines.")
		]
		[DefaultValue(true)]
		public bool WordWrap
		{
			get
			{
				return _wordWrap;
			}
			set
			{
				if(_wordWrap!=value)
				{
					_wordWrap = value;
					// Unlike Content, a word-wrap change only raises its event; any relayout is
					// left to the event's handlers.
					OnWordWrapChanged(this,EventArgs.Empty); 
				}
			}
		}


		/// <summary>
		/// When attached, the index is the page's position in the parent's Pages collection; a
		/// detached page falls back to the base value.
		/// </summary>
		public override int Index
		{
			get
			{
				if(Parent!=null)
					return Parent.Pages.IndexOf(this);
				return base.Index;
			}
		}


		[
			BrowsableAttribute(false),
			DescriptionAttribute("Gets the parent control")
		]
		public RichContentControlLite Parent
		{
			get
			{
				return _parent;
			}
		}
		#endregion

		#region Methods
		protected virtual void OnContentChanging(ObjectCancelEventArgs e)
		{
			if(ContentChanging != null)
				ContentChanging(this, e);
		}


		protected virtual void OnContentChanged(ObjectEventArgs e)
		{
			if(ContentChanged != null)
				ContentChanged(this, e);
		}


		protected virtual void OnWordWrapChanged(object sender, EventArgs e)
		{
			if (WordWrapChanged != null)
				WordWrapChanged(this, e);
		}


		/// <summary>
		/// Does nothing for a detached page.
		/// </summary>
		public void Remove()
		{
			if(Parent!=null)
				Parent.Pages.Remove(this);
		}


		public override void RepaintParent()
		{
			if (Parent != null)
				((Control) Parent).Invalidate();
		}

		public override void UpdateParent()
		{
			if (Parent != null)
				Parent.UpdateLayout();
		}
		#endregion
	}


	public class RichContentPageLiteConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor)) return true;
			return base.CanConvertTo(context, destType);
		}


		/// <summary>
		/// For InstanceDescriptor, the descriptor names the public parameterless constructor with
		/// no arguments and is marked incomplete, so the designer also serializes the page's
		/// properties separately after the constructor call.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				System.Reflection.ConstructorInfo ci = typeof(RichContentPageLite).GetConstructor(new Type[] {});
				return new InstanceDescriptor(ci, null, false);
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
