using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;

using Ixdalin.Utilities.Reflection;
using VisualHint.SmartPropertyGrid;
using log4net;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// Represents an Access Profile.
    /// </summary>
    [TypeConverter(typeof(GlobalizedObjectConverter))]
    public class AccessProfile : DomainObject
    {
        #region Member Data

        private static readonly ILog m_Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private int m_Id;
        private string m_Name;
        private int m_AccessProfileLevel;
        private IStoresUsers m_BelongsTo;
        private IList<AreaTimeModel> m_AreaTimeModelList = new List<AreaTimeModel>();
        private List<string> m_AreaTimeModelNames = new List<string>();

        #endregion

        #region Constructors

        /// <summary>
        /// For use by Schema classes.
        /// </summary>
        protected AccessProfile()
        {
            // do nothing
        }

        /// <summary>
        /// Initializes a new instance of the AccessProfile class.
        /// </summary>
        /// <param name="name">The Name Of the Access Profile.</param>
        /// <param name="belongsTo">The store providing the Default Values ResourceManager.</param>
        public AccessProfile(string name, IStoresUsers belongsTo)
            : base(belongsTo.DefaultValuesResourceManager)
        {
            m_Name = name;
            this.BelongsTo = belongsTo;
        }

        /// <summary>
        /// Initializes a new instance of the AccessProfile class.
        /// </summary>
        /// <param name="name">The Name Of the Access Profile.</param>
        /// <param name="accessProfileLevel">The Access Profile Level.</param>
        /// <param name="belongsTo">The store providing the Default Values ResourceManager.</param>
        public AccessProfile(string name, int accessProfileLevel, IStoresUsers belongsTo)
            : this(name, belongsTo)
        {
            m_AccessProfileLevel = accessProfileLevel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the id of the <see cref="T:Ixdalin.VALMEMEX.Domain.AccessProfile"/>.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual int Id
        {
            get { return this.m_Id; }
        }

        /// <summary>
        /// Gets or Sets the Name.
        /// </summary>
        [PropertyValidator(typeof(PropertyValidatorStringMinMaxByteLength), 1, 64, new char[] { '"', '@' }),]
        public virtual string Name
        {
            get { return this.m_Name; }
            set
            {
                if (this.m_Name != value)
                {
                    // Without an owner there is no list to check for duplicates and nothing to
                    // mark dirty, so the name is just stored.
                    if (m_BelongsTo != null)
                    {
                        // Names must be unique within the owner; the profile itself is skipped so
                        // it never clashes with its own name.
                        if (m_BelongsTo.AccessProfileListPP.Exists(
                            delegate(AccessProfile ap) { return ap != this && ap.Name == value; }))
                            throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                        SetUserDatabaseObjectsDirty();
                    }
                    this.m_Name = value;
                }
            }
        }
        /// <summary>
        /// Gets or Sets the Access Profile Level.
        /// </summary>
        [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 4, 998)]
        public virtual int AccessProfileLevel
        {
            get { return this.m_AccessProfileLevel; }
            set
            {
                if (this.m_AccessProfileLevel != value)
                {
                    this.m_AccessProfileLevel = value;
                    this.SetUserDatabaseObjectsDirty();
                }
            }
        }

        /// <summary>
        /// Gets or Sets the <see cref="T:Ixdalin.VALMEMEX.Domain.AccessProfile"/>'s <see cref="T:Ixdalin.VALMEMEX.Domain.IStoresUsers"/>.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual IStoresUsers BelongsTo
        {
            get { return this.m_BelongsTo; }
            set
            {
                if (this.m_BelongsTo != value)
                {
                    // Checked before any state changes, so a name clash leaves the old owner and
                    // its list untouched.
                    if (value != null && value.AccessProfileListPP.Exists(delegate(AccessProfile ap) { return ap != this && ap.Name == this.Name; }))
                        throw new ApplicationException(string.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), this.Name));

                    // The old owner is marked dirty before the profile leaves it, since afterwards
                    // SetUserDatabaseObjectsDirty could reach only the new owner.
                    if (this.m_BelongsTo != null)
                    {
                        this.SetUserDatabaseObjectsDirty();
                        this.m_BelongsTo.RemoveAccessProfile(this);
                    }

                    if (value != null)
                    {
                        value.AddAccessProfile(this);
                        // Set directly because m_BelongsTo still holds the old owner at this
                        // point.
                        value.UserDatabaseObjectsDirty = true;
                    }

                    this.m_BelongsTo = value;
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="T:Ixdalin.VALMEMEX.Domain.AreaTimeModel"/> list.
        /// </summary>
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [System.Xml.Serialization.XmlIgnore]
        public virtual IList<AreaTimeModel> AreaTimeModelList
        {
            get { return this.m_AreaTimeModelList; }
        }

        /// <summary>
        /// Gets or Sets the Area Time Model List.
        /// </summary>
        [TypeConverter(typeof(AreaTimeModelCollectionConverter))]
        [Editor(typeof(NonEmptyListManagementEditor), typeof(UITypeEditor))]
        [System.Xml.Serialization.XmlIgnore]
        public virtual List<AreaTimeModel> AreaTimeModelListPP
        {
            // Returns a copy, so edits to the result do not change the profile; assign it back to
            // apply them.
            get { return new List<AreaTimeModel>(this.AreaTimeModelList); }
            set
            {
                // remove all not in the list
                for (int i = (m_AreaTimeModelList.Count - 1); i >= 0; --i)
                {
                    if (!value.Contains(this.m_AreaTimeModelList[i])) this.RemoveAreaTimeModel(this.m_AreaTimeModelList[i]);
                }
                // add new ones
                foreach (AreaTimeModel areaTimeModel in value)
                {
                    // Models already linked are skipped by AddAreaTimeModel, so only new ones are
                    // added and marked dirty.
                    this.AddAreaTimeModel(areaTimeModel);
                }
            }
        }

        /// <summary>
        /// Gets the names of the <see cref="T:Ixdalin.VALMEMEX.Domain.AreaTimeModel"/>s in <see cref="T:Ixdalin.VALMEMEX.Domain.AccessProfile.AreaTimeModelListPP"/>.
        /// </summary>
        [Browsable(false)]
        [System.Xml.Serialization.XmlArrayItem("AreaTimeModel")]
        [System.Xml.Serialization.XmlArray("AreaTimeModels")]
        public virtual string[] AreaTimeModelNames
        {
            // Built from the live links on every read, not from m_AreaTimeModelNames, so
            // serialization writes the current state.
            get
            {
                List<string> list = new List<string>();
                foreach (AreaTimeModel areaTimeModel in this.AreaTimeModelListPP)
                {
                    list.Add(areaTimeModel.Name);
                }
                return list.ToArray();
            }
            // Only stores the names; they are resolved into links later by AfterDeserialize.
            set { this.m_AreaTimeModelNames = new List<string>(value); }
        }

        /// <summary>
        /// Gets the Area Time Model Names.
        /// </summary>
        /// <returns>A string list containing the Area Time Model Names.</returns>
        public List<string> GetAreaTimeModelNames()
        {
            return this.m_AreaTimeModelNames;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adds the area time model for the access profile.
        /// </summary>
        /// <param name="areaTimeModel">The area time model.</param>
        /// <returns>The <see cref="T:Ixdalin.VALMEMEX.Domain.AreaTimeModel"/> that was added.</returns>
        public virtual AreaTimeModel AddAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            // Links are kept on both sides; the guard stops duplicates and stops the two sides
            // calling each other without end.
            if (!this.m_AreaTimeModelList.Contains(areaTimeModel))
            {
                this.m_AreaTimeModelList.Add(areaTimeModel);
                areaTimeModel.AddAccessProfile(this);
                this.SetUserDatabaseObjectsDirty();
            }
            return areaTimeModel;
        }

        /// <summary>
        /// Removes the specified <see cref="T:Ixdalin.VALMEMEX.Domain.AreaTimeModel"/> from this <see cref="T:Ixdalin.VALMEMEX.Domain.AccessProfile"/>.
        /// </summary>
        /// <param name="areaTimeModel"><see cref="T:Ixdalin.VALMEMEX.Domain.AreaTimeModel"/> to remove.</param>
        public virtual void RemoveAreaTimeModel(AreaTimeModel areaTimeModel)
        {
            if (this.m_AreaTimeModelList.Contains(areaTimeModel))
            {
                this.m_AreaTimeModelList.Remove(areaTimeModel);
                areaTimeModel.RemoveAccessProfile(this);
                this.SetUserDatabaseObjectsDirty();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Does nothing while the profile has no owner.
        /// </summary>
        private void SetUserDatabaseObjectsDirty()
        {
            if (m_BelongsTo != null) this.m_BelongsTo.UserDatabaseObjectsDirty = true;
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Links names read from XML to the owner's area time models. Sets the owner field directly
        /// to skip the duplicate check and dirty flag of BelongsTo. Names with no match are logged
        /// and dropped.
        /// </summary>
        internal virtual void AfterDeserialize(IStoresUsers belongsTo)
        {
            this.m_BelongsTo = belongsTo;

            foreach (string aatmName in this.m_AreaTimeModelNames)
            {
                AreaTimeModel aatm = belongsTo.AreaTimeModelListPP.Find(
                    delegate(AreaTimeModel atm) { return atm.Name == aatmName; });
                if (aatm != null)
                    this.m_AreaTimeModelList.Add(aatm);
                else
                    if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("AreaTimeModel '{0}' was not found", aatmName);
            }
        }

        /// <summary>
        /// Destroys the AccessProfile.
        /// </summary>
        public virtual void Destroy()
        {
            // remove subentities
            for (int i = this.AreaTimeModelList.Count - 1; i >= 0; --i) // enumerator will change
                this.RemoveAreaTimeModel(this.AreaTimeModelList[i]);
            // and finally myself
            this.BelongsTo = null;
        }

        /// <summary>
        /// Returns the Name of the Access Profile.
        /// </summary>
        /// <returns>string</returns>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion
    }
}
