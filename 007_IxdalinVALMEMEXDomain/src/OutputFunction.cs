/*
 * Defines an output function in the domain model that is edited in a property grid and stored as
 * XML. The function type is stored only by name, and the matching OutputFunctionType is looked up
 * again on every read, so the display name, category and single-ring support all follow whatever
 * name is currently set. Enum settings live in backing fields and are also exposed as string
 * properties, which convert through option helpers so they can be picked from lists. A single
 * back-reference to the owning OutputFunctionCollection is set by the add, remove and deserialize
 * methods; the name check, Priority and validation all read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.Xml.Serialization;

namespace Ixdalin.VALMEMEX.Domain
{
	[TypeConverter(typeof(GlobalizedObjectConverter))]
	public class OutputFunction : DomainObject, IValidatable
	{
		private int m_Id;

		private string m_FunctionTypeName;

        private string m_FunctionTypeDisplayName;

		private string m_Name;

        /// <summary>
        /// Leaves every field at its default, so the type name stays unset until FunctionTypeName
        /// is assigned, and the properties that go through FunctionType depend on that assignment.
        /// </summary>
        protected OutputFunction()
        {
        }

        /// <summary>
        /// Copies the type's name and display name from the given type, and passes a null resource
        /// manager to the base constructor.
        /// </summary>
        public OutputFunction(OutputFunctionType type)
            : base((Ixdalin.Utilities.GlobalizedResourceManager)null)
        {
            m_FunctionTypeName = type.Name;
            m_FunctionTypeDisplayName = type.DisplayName;
        }

		#region Simple Properties

		[XmlIgnore]
		[Browsable(false)]
		public virtual int Id
		{
			get { return m_Id; }
		}

		[XmlIgnore]
		[Browsable(false)]
		public virtual OutputFunctionType FunctionType
        {
            // Looked up by name on every call, so assigning FunctionTypeName also changes
            // Category, CategoryString, FunctionTypeDisplayName and single-ring support.
            get { return OutputFunctionType.FindOutputFunctionType(m_FunctionTypeName); }
		}

        [Browsable(false)]
        public virtual string FunctionTypeName
        {
            // This is the type-related value that is written to XML; FunctionType itself is
            // excluded from serialization and rebuilt from this name.
            get { return m_FunctionTypeName; }
            set { m_FunctionTypeName = value; }
        }

        [XmlIgnore]
        public virtual string FunctionTypeDisplayName
        {
            get { return FunctionType.DisplayName; }
        }

        
        [XmlIgnore]
		[Browsable(false)]
		public virtual OutputFunctionCategoryTypes Category 
        { 
			get { return FunctionType.Category;} 
		}
		
		[XmlIgnore]
		public virtual string CategoryString 
        { 
			get {return FunctionType.CategoryString;} 
		}

        [PropertyValidator(typeof(PropertyValidatorStringMinMaxLength), new object[] { 1, 50, new char[] { '"', '@' } })]
        public virtual string Name
        {
            get { return m_Name; }
            set
            {
                // Nothing runs when the name is unchanged. Otherwise the new name is compared with
                // every other member of the same collection, and the reference comparison keeps
                // this function from matching itself. Example: if another function in the
                // collection is already called "Bell", assigning "Bell" here throws before m_Name
                // changes. A function that is not in a collection accepts any name.
                if (m_Name != value)
                {
                    if (m_Collection != null && m_Collection.OutputFunctions.Exists
                        (delegate(OutputFunction of)
                         { return ((Object) of != (Object) this) && of.Name == value; } ))
                    {
                        throw new ApplicationException(String.Format(GlobalizedResourceManager.GetString("DuplicateNameErrorText"), value));
                    }
                    m_Name = value;
                }
            }
        }

        OutputSilentRuleTypes m_SilentAlarmRule = OutputSilentRuleTypes.Ignore;

        [Browsable(false)]
		public virtual OutputSilentRuleTypes SilentRule 
        {
        	get { return m_SilentAlarmRule; }
			set { m_SilentAlarmRule = value; } 
        }
        
        [TypeConverter(typeof(OutputSilentRuleConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string SilentRuleString
        {
        	get {return OutputSilentRuleOptions.ConvertToString(this.SilentRule);}
        	set {this.SilentRule = OutputSilentRuleOptions.ConvertFromString(value);}
        }

		int m_OffTimerPeriod;

		[Browsable(false)]
		public virtual int MaximumTimeBeforeDeactivation 
		{ 
			get 
			{ 
				// Clamps to 7199 seconds (01:59:59), which is the largest value the two-hour
				// display validator allows, and writes the clamp back into the field. Example:
				// after storing 9000, reading returns 7199 and the 9000 is lost.
				if (m_OffTimerPeriod > 7199)
				{
					m_OffTimerPeriod = 7199;
				}
				return m_OffTimerPeriod; 
			}
			set { m_OffTimerPeriod = value; } 
		}

		[PropertyFeel("datetime")]
        [PropertyLook(typeof(PropertyDateTimeLook), new object[] { "HH:mm:ss" })]
        [XmlIgnore]
		[PropertyValidator(typeof(PropertyValidatorMaxHour), new object[] { 2 })]
		public virtual DateTime MaximumTimeBeforeDeactivationDisplay
		{
			// Shows the stored seconds as a time on today's date, for example 3725 becomes
			// 01:02:05. It reads the field directly, so the clamp in MaximumTimeBeforeDeactivation
			// is not applied here.
			get { return DateTime.Today.Date + new TimeSpan(0,0, m_OffTimerPeriod); }
			// Keeps only the hour, minute and second and drops the date, so 01:02:05 is stored as
			// 3725.
			set { m_OffTimerPeriod = (value.Hour * 60 * 60) + (value.Minute * 60) + (value.Second); }
		}

		OutputPatternTypes m_OutputPattern = OutputPatternTypes.Steady;

		[Browsable(false)]
		public virtual OutputPatternTypes OutputPattern 
		{ 
			get { return m_OutputPattern; }
			set { m_OutputPattern = value; } 
		}

		[TypeConverter(typeof(OutputPatternConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        public virtual string OutputPatternString
        {
			get {return OutputPatternOptions.ConvertToString(this.OutputPattern);}
			set {this.OutputPattern = OutputPatternOptions.ConvertFromString(value);}
        }

		LogicLevelDefinitionTypes m_LogicLevelDefinition;
		
		[Browsable(false)]
		public virtual LogicLevelDefinitionTypes LogicLevelDefinition 
		{ 
			get { return m_LogicLevelDefinition; }
			set { m_LogicLevelDefinition = value; } 
		}

		[TypeConverter(typeof(LogicLevelDefinitionConverter))]
        [PropertyFeel("list")]
        [XmlIgnore]
        [Browsable(false)]
        public virtual string LogicLevelDefinitionString
        {
			get {return LogicLevelDefinitionOptions.ConvertToString(LogicLevelDefinition);}
			set {LogicLevelDefinition = LogicLevelDefinitionOptions.ConvertFromString(value);}
        }
		private int m_SounderVolume = 7;

		[PropertyFeel("editupdown")]
		[PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), new object[] { 1, 5 })]
        public virtual int SounderVolume
        {
        	get { return this.m_SounderVolume; }
			set { this.m_SounderVolume = value; } 
        }
        
        [PropertyFeel("checkbox")]
        [PropertyValueDisplayedAs(new string[] { "", "" })]
        [PropertyLook(typeof(PropertyCheckboxLook))]
        public virtual bool InvertedLogic
        {
        	get
        	{
        		
				// Returns true only for ActiveLow, so every other logic level reads as not
				// inverted.
				if (this.m_LogicLevelDefinition == LogicLevelDefinitionTypes.ActiveLow)
			    {
			    	return true;
			    }
			    
			    return false;
			}
			set
            {
        		// Unchecking always stores ActiveHigh, which replaces any other logic level that
        		// was set before.
        		if (value)
        		{
			    	this.m_LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveLow;
				}
				else
				{
					this.m_LogicLevelDefinition = LogicLevelDefinitionTypes.ActiveHigh;
				}
			}
        }

		private bool m_SingleRingEnabled = false;

		[PropertyFeel("checkbox")]
		[PropertyValueDisplayedAs(new string[] { "", "" })]
		[PropertyLook(typeof(PropertyCheckboxLook))]
		public virtual bool SingleRingEnabled
        {
			// The stored flag is kept even when the type does not support single ring, so it takes
			// effect again if the type changes to one that does.
			get { return FunctionType.SupportsSingleRing && this.m_SingleRingEnabled; }
			set { this.m_SingleRingEnabled = value; }
        }

        private OutputFunctionCollection m_Collection = null;

        [XmlIgnore]
        [Browsable(false)]
        public virtual int Priority
        {
            get 
            {
                // The priority is the function's position in the collection's list. A function
                // with no collection reports 0, the same value as the first position.
                if (m_Collection != null)
                {
                    return m_Collection.OutputFunctionList.IndexOf(this);
                }

                return 0;
            }
            // Anything assigned here is discarded, so the priority changes only when the list is
            // reordered.
            protected set
            {
            }
        }

        #endregion

        #region ReadOnly Properties

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual OutputFunction Instance
        {
        	get { return this; }
        }

		[Browsable(false)]
		public virtual OutputFunctionScopeTypes Scope
        {
			// Any subclass that is used through Scope must override this property.
			get { throw new ApplicationException("Subclass must implement this property"); }
		}

        [XmlIgnore]
        [Browsable(false)]
        public virtual OutputFunctionCollection OutputFunctionCollection
        {
            get { return this.m_Collection; }
        }

        #endregion

        #region Methods

        public virtual void AddToCollection(OutputFunctionCollection collection)
        {
            // Does nothing when the function is already in this collection, which stops a repeated
            // add. The back-reference is set before the collection is told to add the function.
            // Moving to another collection only repoints the reference; the previous collection is
            // not asked to remove it.
            if (m_Collection == null || !m_Collection.Equals(collection))
            {
                m_Collection = collection;
                collection.AddOutputFunction(this);
            }
        }

        public virtual void RemoveFromCollection(OutputFunctionCollection collection)
        {
            // Acts only when the given collection is the current one. The back-reference is
            // cleared after the collection has removed the function.
            if (m_Collection != null && m_Collection.Equals(collection))
            {
                collection.RemoveOutputFunction(this);
                m_Collection = null;
            }
        }

        internal virtual void AfterDeserialize(OutputFunctionCollection collection)
        {
            // Restores only the back-reference and does not add the function to the collection's
            // list.
            this.m_Collection = collection;
        }

		public virtual void Destroy()
        {
            // When the function has no collection, RemoveFromCollection finds no match and does
            // nothing.
            RemoveFromCollection(m_Collection);
		}

        public override String ToString()
        {
        	return m_Name;
        }

		#endregion

		#region IValidatable Members

		public virtual System.Collections.Generic.List<ValidationError> Validate()
		{
			return Validate(new List<ValidationError>());
        }

		public virtual System.Collections.Generic.List<ValidationError> Validate(System.Collections.Generic.List<ValidationError> existingErrors)
		{
			// The type is matched by reference against the watch chime type, so errors are only
			// ever added for that type.
			if ((object)this.FunctionType == (object)OutputFunctionType.WatchChimeFunctionType)
			{
				string msg = String.Empty;
				
				if (this.IsValid("MaximumTimeBeforeDeactivationDisplay") == false)
                {
					msg = String.Format(ValidationErrorCodeOptions.ConvertToString(ValidationErrorCodeTypes.VdSOutputFunctionWatchChime),
	        							GlobalizedResourceManager.GetString("OutputFunction.MaximumTimeBeforeDeactivationDisplay.DisplayName"),
	        							this.Name);
	    	        
	                // This step goes through OutputFunctionCollection, so the function must be in
	                // a collection here. The error is attached to that collection's Output under
	                // the "OutputFunctions" property.
	                existingErrors.Add(new ValidationError(this.OutputFunctionCollection.Output, 
	                                                       "OutputFunctions", 
	                                                       msg, 
	                                                       ValidationErrorCodeTypes.VdSOutputFunctionWatchChime, 
	                                                       ValidationErrorLevelTypes.Error, 
	                                                       ValidationCategoryTypes.Panel));
				}
				
                return existingErrors;
			}
			
	        // For other types the caller's list is returned as it came.
	        return existingErrors;
		}

		public virtual bool IsValid(string propertyName)
		{
			bool retVal = true;
			
			// A pattern other than these four marks the result invalid, but only for property
			// names that the timer check below does not overwrite.
			if (this.OutputPattern != OutputPatternTypes.Steady &&
								this.OutputPattern != OutputPatternTypes.IntrusionAlarm &&
				                this.OutputPattern != OutputPatternTypes.ChimeOnce &&
				                this.OutputPattern != OutputPatternTypes.IntrusionTrouble)
			{
					retVal = false;
			}
			
			// For either timer property name, validity depends only on the timer being non-zero.
			// Example: with any other pattern and a timer of 30 seconds, the timer property is
			// valid while every other name is invalid. Reading the timer through the property
			// applies its clamp.
			if(propertyName == "MaximumTimeBeforeDeactivationDisplay" ||  propertyName == "MaximumTimeBeforeDeactivation")
			{
					retVal = ((this.MaximumTimeBeforeDeactivation==0)?false:true);
			}
				
			return retVal;
		}
		
		/// <summary>
		/// Always reports valid, whatever the property name.
		/// </summary>
		public virtual bool IsValidVDS(string propertyName)
		{
			return true;
		}
		
		/// <summary>
		/// Always reports valid, whatever the property name.
		/// </summary>
		public virtual bool IsValidENGrade3(string propertyName)
		{
			return true;
		}

		public virtual List<ValidationError> ValidateUniqueName()
		{
			// Starts a fresh error list and hands it to the overload.
			return this.ValidateUniqueName(new List<ValidationError>());
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
        	return null;
        }

		public virtual bool IsValidUniqueName(string name)
		{
			return true;
		}

        #endregion
	}
}
