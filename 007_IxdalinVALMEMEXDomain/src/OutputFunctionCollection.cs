/*
 * Holds the output functions assigned to one output device, together with that output's bell test,
 * onboard tamper and logic level settings. Functions are saved as one XML array whose element name
 * depends on the concrete class. Loading fills the list directly; AfterDeserialize then sets
 * Output and lets each function resolve its references against this collection. At runtime
 * functions join and leave through AddOutputFunction and RemoveOutputFunction, which keep each
 * function's own link to the collection in step. Validate gathers a bell test warning and every
 * function's own errors into one list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using log4net;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    [TypeConverterAttribute(typeof(GlobalizedObjectConverter))]
    public class OutputFunctionCollection : IValidatable
    {
        #region Field Declarations

        /// <summary>
        /// Create the logger
        /// </summary>
        /// 
        private static readonly ILog m_Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int m_Id;
        private bool m_IncludeBellTest = false;
        /// <summary>
        /// Owning output; during deserialization the functions reach the panel through it.
        /// </summary>
        private OutputDevice m_OutputDevice;	

        private LogicLevelDefinitionTypes m_LogicLevelDefinition;

        private IList<OutputFunction> m_OutputFunctionList = new List<OutputFunction>();
        private bool m_ActivateForOnboardTamper = false;

        #endregion

        #region XML Serialization Constructor
        /// <summary>
        /// Empty constructor needed by the XML Serializer.
        /// </summary>
        /// 
        protected OutputFunctionCollection() { }

        #endregion

        #region Unique Public Constructor
        public OutputFunctionCollection(OutputDevice device)
        {
            this.m_OutputDevice = device;
        }
        #endregion

        #region Public XML Serialization wrappers
		/// <summary>
		/// Output is set before the loop because each function's AfterDeserialize reads
		/// collection.Output.Panel. The loop runs over a copy of the list.
		/// </summary>
		internal virtual void AfterDeserialize(OutputDevice output)
		{
            Output = output;
			foreach (OutputFunction outFunc in OutputFunctions)
            {
				outFunc.AfterDeserialize(this);
			}
		}

        [XmlIgnore]
        [Browsable(false)]
        public virtual int Id
        {
            get { return m_Id; }
        }
        #endregion
        
        #region Public Properties
        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlArray("OutputFunctions")]
        [XmlArrayItem("DeviceSpecificOutputFunction", typeof(DeviceSpecificOutputFunction))]
        [XmlArrayItem("AreaWideOutputFunction", typeof(AreaWideOutputFunction))]
        [XmlArrayItem("PanelWideOutputFunction", typeof(PanelWideOutputFunction))]
        [XmlArrayItem("IPSpecificOutputFunction", typeof(IPSpecificOutputFunction))]
        [XmlArrayItem("KeypadSpecificOutputFunction", typeof(KeypadSpecificOutputFunction))]
        [XmlArrayItem("UserSpecificOutputFunction", typeof(UserSpecificOutputFunction))]
        public virtual OutputFunction[] OutputFunctionListXML
        {
            get
            {
                // The XmlArrayItem attributes choose the element name for each concrete class;
                // XmlSerializer rejects an instance of any subclass not listed there.
                return OutputFunctions.ToArray();
            }
            set
            {
                // Replaces the list without going through AddOutputFunction, so the loaded
                // functions are not linked to this collection until AfterDeserialize runs.
                OutputFunctionList = new List<OutputFunction>(value);
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        [ReflectionIgnore(true)]
        public virtual IList<OutputFunction> OutputFunctionList
        {
            get { return m_OutputFunctionList; }
            set { m_OutputFunctionList = value; }
        }

        [XmlIgnore]
        [SortedProperty(1)]
        [TypeConverterAttribute(typeof(EditButtonConverter))]
        [Editor(typeof(OutputFunctionCollectionEditor), typeof(UITypeEditor))]
        public virtual List<OutputFunction> OutputFunctions
        {
            get
            {
                // Returns a copy, so adding to or removing from the result does not change the
                // collection; assign the property, or use AddOutputFunction and
                // RemoveOutputFunction.
                return new List<OutputFunction>(OutputFunctionList);
            }
            set
            {
                if (m_Logger.IsInfoEnabled)
                    m_Logger.InfoFormat("Setting OutputFunctions for Output {0}; Count: {1}", Output, value.Count);

                // Works on a snapshot because RemoveOutputFunction shrinks m_OutputFunctionList
                // during the loop.
                List<OutputFunction> outputFunctionCopyList = new List<OutputFunction>(m_OutputFunctionList);

                for (int index = outputFunctionCopyList.Count - 1; index >= 0; index--)
                {
                    if (m_Logger.IsDebugEnabled)
                        m_Logger.DebugFormat("Remove output function[{0}]: {1}", index, outputFunctionCopyList[index]);

                    // Every current function is unlinked first, and only those missing from the
                    // new value are destroyed. For example, with [A, B] held and [B, C] assigned,
                    // A and B are removed and A is destroyed. Then B and C are added, so B is
                    // linked again.
                    RemoveOutputFunction(outputFunctionCopyList[index]);
                    if (!value.Contains(outputFunctionCopyList[index]))
                    {
                        if (m_Logger.IsDebugEnabled)
                            m_Logger.DebugFormat("Destroying Output Function not in the current set");

                        outputFunctionCopyList[index].Destroy();
                        // Only clears the slot in the local snapshot.
                        outputFunctionCopyList[index] = null;
                    }
                }
                foreach (OutputFunction outFun in value)
                {
                    // AddOutputFunction ignores repeats, so a value that holds one function twice
                    // adds it once.
                    AddOutputFunction(outFun);

                    if (m_Logger.IsDebugEnabled)
                        m_Logger.DebugFormat("Added Output Function {0} with Priority {1}", outFun.Name, outFun.Priority);
                }
            }
        }

        public virtual OutputFunction AddOutputFunction(OutputFunction outputFunction)
        {
            if (!m_OutputFunctionList.Contains(outputFunction))
            {
                m_OutputFunctionList.Add(outputFunction);
                // The function is told about the collection only when it is actually added, so a
                // repeated add does not call AddToCollection twice.
                outputFunction.AddToCollection(this);
            }
            return outputFunction;
        }

        public virtual void RemoveOutputFunction(OutputFunction outputFunction)
        {
            if (m_OutputFunctionList.Contains(outputFunction))
            {
                m_OutputFunctionList.Remove(outputFunction);
                // Only a function that was in the list is unlinked; removing a function that is
                // not held does nothing.
                outputFunction.RemoveFromCollection(this);
            }
        }

        [SortedProperty(2)]
        [PropertyFeelAttribute("checkbox")]
        [PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        [PropertyValueDisplayedAs("", "")]
        public virtual bool IncludeBellTest
        {
            get { return m_IncludeBellTest; }
            set { m_IncludeBellTest = value; }
        }

        [SortedProperty(4)]
        [PropertyFeelAttribute("checkbox")]
        [PropertyLookAttribute(typeof(PropertyCheckboxLook))]
        [PropertyValueDisplayedAs("", "")]
        public virtual bool ActivateForOnboardTamper
        {
            get { return m_ActivateForOnboardTamper; }
            set { m_ActivateForOnboardTamper = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public virtual OutputDevice Output
        {
            get { return m_OutputDevice; }
            set { m_OutputDevice = value; }
        }

        [Browsable(false)]
        public virtual LogicLevelDefinitionTypes LogicLevelDefinition
        {
            get { return m_LogicLevelDefinition; }
            set { m_LogicLevelDefinition = value; }
        }

        [XmlIgnore]
        [SortedProperty(3)]
        [VisualHint.SmartPropertyGrid.PropertyFeel("list")]
        [TypeConverterAttribute(typeof(LogicLevelDefinitionConverter))]
        public virtual string LogicLevelDefinitionString
        {
            set { LogicLevelDefinition = LogicLevelDefinitionOptions.ConvertFromString(value); }
            get { return LogicLevelDefinitionOptions.ConvertToString(LogicLevelDefinition); }
        }

        #endregion

        #region Public Methods
        public virtual void Destroy()
        {
            for (int i = OutputFunctionList.Count - 1; i >= 0; i--)
            {
                // Destroys each function back to front, indexing into OutputFunctionList directly.
                OutputFunctionList[i].Destroy();
            }
            // Output is cleared only for these five device types; for any other output the link
            // remains after Destroy.
            if (Output is FNB420ABDevice || Output is FNB420BSDevice || Output is FNB420UBSDevice || Output is FNB420UABDevice || Output is FNS420RDevice)
            {
                Output = null;
            }
        }

        public bool OutputFunctionNameExists(OutputFunction outputFunction)
        {
            // True when some other function, meaning one not Equal to the argument, has the same
            // Name. The argument never counts against itself, so a listed function is flagged only
            // when a second one shares its name.
            return
                OutputFunctions.Exists(
                    delegate(OutputFunction of) { return of.Equals(outputFunction) == false && (of.Name == outputFunction.Name); });
        }

        public override string ToString()
        {
            // The displayed count adds one each for an enabled bell test and an enabled onboard
            // tamper: three functions with bell test on show 4.
            return string.Format(GlobalizedResourceManager.GetString("CollectionCount"),
                                     (m_OutputFunctionList.Count+((IncludeBellTest) ? 1 : 0)+ ((ActivateForOnboardTamper) ? 1 : 0)));
        }
        #endregion

        #region Validation Methods
        public virtual List<ValidationError> Validate()
        {
            List<ValidationError> outputFunctionCollectionErrors = new List<ValidationError>();
            return Validate(outputFunctionCollectionErrors);
        }

        public virtual List<ValidationError> Validate(List<ValidationError> existingErrors)
        {
            // IsValid returns true here exactly when the warning applies, that is, when bell test
            // is on and the output has no area.
            if (IsValid("IncludeBellTest"))
            {
                existingErrors.Add(new ValidationError(
                                            Output,
                                            "Area",
                                            ValidationErrorCodeTypes.OutputHasBellTestButNotAssignedToArea,
                                            ValidationErrorLevelTypes.Warning,
                                            ValidationCategoryTypes.Panel));
            }

            foreach (OutputFunction of in OutputFunctionList)
            {
                // Each function's errors are appended to the caller's list, and that same list is
                // returned.
                existingErrors.AddRange(of.Validate());
            }
            return existingErrors;
        }

        public virtual bool IsValid(string propertyName)
        {
            bool isValid = false;
            if (propertyName == "IncludeBellTest")
            {
                // IncludeBellTest is tested first, so Output is read only when bell test is on;
                // Output must then be non-null.
                isValid = IncludeBellTest && (Output.Area == null);
            }
            // Any other property name yields false.
            return isValid;
        }

        //Properties for VdS Check
        public virtual bool IsValidVDS(string propertyName)
        {
            //Handle in the derived class
            bool isValid = true;
            // Returns true for every property name here.
            return isValid;
        }

        public virtual bool IsValidENGrade3(string propertyName)
        {
            //Handle in the derived class
            bool isValid = true;
            // Returns true for every property name here.
            return isValid;
        }

        public virtual List<ValidationError> ValidateUniqueName()
        {
            List<ValidationError> errors = new List<ValidationError>();
            return ValidateUniqueName(errors);
        }

        public virtual List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors)
        {
            // Returns null and ignores existingErrors, so ValidateUniqueName() also returns null
            // rather than a list.
            return null;
        }
         
        public virtual bool IsValidUniqueName(string name)
        {
            // Accepts every name here.
            return true;
        }
        #endregion
    }
}
