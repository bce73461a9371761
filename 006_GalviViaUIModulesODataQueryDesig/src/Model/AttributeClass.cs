/*
 * Wraps one attribute's metadata as a selectable row in the view and exposes its schema name,
 * type, entity and display label. The IsSelected setter raises events so an owner can keep a
 * "(Select All)" row in step with the rest. Unchecking that row raises IsUnSelectAllEvent and
 * checking it raises IsSelectAllEvent. Unchecking any other row raises IsAnyUnSelectedEvent, and
 * checking one raises nothing. UpdateSelected changes the same flag and notification without
 * raising events.
 */
using GalviVia.UI.Core.ViewModel;
using GalviVia.Core.CrmSdk;
using System;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    public class AttributeClass : ViewModelBase, IComparable
    {
        #region Events

        public event EventHandler IsAnyUnSelectedEvent;
        public event EventHandler IsSelectAllEvent;
        public event EventHandler IsUnSelectAllEvent;

        #endregion

        #region Attributes

        private bool _isSelected;
        private AttributeMetadata _metadata;

        #endregion

        #region Interface methods
       /// <summary>
       /// Orders rows by schema name with string.Compare; obj must be an AttributeClass or the cast
       /// fails.
       /// </summary>
       int IComparable.CompareTo(object obj)
       {
            return string.Compare(this.SchemaName, ((AttributeClass)obj).SchemaName);    
       }
        #endregion

        #region Constructors

        public AttributeClass(AttributeMetadata Attribute)
        {
            this.Metadata = Attribute;
        }

        #endregion

        #region Properties

        public AttributeMetadata Metadata
        {
            get { return _metadata; }
            set { _metadata = value; }
        }

        public string SchemaName
        {
            get { return this.Metadata.SchemaName; }
        }

        public AttributeTypeCode? AttributeType
        {
            get { return this.Metadata.AttributeType; }
        }

        public string EntityLogicalName
        {
            get { return this.Metadata.EntityLogicalName; }
        }

        public string UserLocalizedLabel
        {
            get
            {
                string result = "";

                if (this.Metadata.DisplayName != null )
                {
                    // Prefers the user's localized label and falls back to the schema name when it
                    // or the display name is missing.
                    result = this.Metadata.DisplayName.UserLocalizedLabel != null ? this.Metadata.DisplayName.UserLocalizedLabel.Label : this.Metadata.SchemaName;
                }
                else
                {
                    result = this.Metadata.SchemaName;
                }

                return result;
            }
        }

        /// <summary>
        /// Notifies as "IsSelected" so the view refreshes that binding, but raises none of the
        /// selection events.
        /// </summary>
        public bool UpdateSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                base.RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                base.RaisePropertyChanged("IsSelected");

                if (this._isSelected == false)
                {
                    // The "(Select All)" row is recognised only by its schema name.
                    if (SchemaName == "(Select All)")
                    {
                        IsUnSelectAllEvent(this, null);
                    }
                    else
                    {
                        IsAnyUnSelectedEvent(this, null);
                    }
                }
                else
                {
                    if (SchemaName == "(Select All)")
                    {
                        IsSelectAllEvent(this, null);
                    }
                }
            }
        }
        #endregion 
     }
}
