/*
 * Edits an output device's list of output functions through a wizard instead of the plain
 * collection form. EditValue keeps the live list in m_List and returns it, so adds, edits and
 * renames all change that list directly. CreateCollectionForm adds an Edit button, enables it on
 * selection and rejects duplicate names typed into the grid. Add (through CreateInstance) and the
 * Edit button both go through Edit, which runs OutputFunctionWizard and builds a new function from
 * its answers. EditValue must set m_List before the form is used, because Edit, CreateInstance and
 * the rename check all read it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    /// <summary>
    /// This class is a collection editor for OutputFunctions.
    /// </summary>
    class OutputFunctionCollectionEditor : IxdalinCollectionEditor
    {
        /// <summary>
        /// Initializes a new instance of the OutputFunctionCollectionEditor class.
        /// </summary>
        /// <param name="type">Collection item type.</param>
        public OutputFunctionCollectionEditor(Type type)
           : base(type)
        {
        }

        /// <summary>
        /// The list being edited, set by EditValue; every other member reads or changes it.
        /// </summary>
        private IList m_List;

	    /// <summary>
        /// Gets value of the specified collection item.
        /// </summary>
        /// <param name="context">Context in which the editor value is to be edited.</param>
        /// <param name="provider">Provider that provides purpose objects.</param>
        /// <param name="value">Item value.</param>
        /// <returns>Changed value.</returns>
        public override object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            m_List = value as IList;
            // The base result is ignored; the list was changed in place, so that same list is
            // returned.
            base.EditValue(context, provider, value);
            return m_List;
        }

        private CollectionForm m_Form;
        /// <summary>
        /// Create instance of a specified item.
        /// </summary>
        /// <returns>Form edited item.</returns>
        protected override CollectionForm CreateCollectionForm()
        {
            // Kept in m_Form so ShowMessageBox can place its dialogs over this form.
            m_Form = base.CreateCollectionForm();

            // Now add the custom Edit Button...
            Control cAddButton = FindControl(m_Form, "addButton");
            // The controls are found by name, so these names must match the ones the base
            // collection form uses.
            Control cOkButton = FindControl(m_Form, "okButton");
            ListBox listBox = FindControl(m_Form, "listbox") as ListBox;
            VisualHint.SmartPropertyGrid.PropertyGrid propertyGrid = FindControl(m_Form, "propertyGrid") as VisualHint.SmartPropertyGrid.PropertyGrid;

            // The button starts disabled and is turned on by the selection handler below.
            Button editButton = new Button();
            editButton.Name = "editButton";
            editButton.Text = GlobalizedResourceManager.GetString("EditButtonText");
            editButton.Enabled = false;
            // Sits in the add button's column on the OK button's row, with the width of the first
            // and the height of the second.
            editButton.Left = GetAbsoluteLeft(cAddButton);
            editButton.Top = GetAbsoluteTop(cOkButton);
            editButton.Width = cAddButton.Width;
            editButton.Height = cOkButton.Height;
            // Left and bottom anchoring keeps it beside the OK row when the form is resized.
            editButton.Anchor = (AnchorStyles.Left | AnchorStyles.Bottom);
            m_Form.Controls.Add(editButton);
            editButton.BringToFront();

            editButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                    {
                        // List entries are wrapper objects: their Value property holds the
                        // OutputFunction, and the same type is rebuilt below from (editor,
                        // function).
                        Type t = Ixdalin.Utilities.Reflection.Reflection.GetType(listBox.SelectedItem);
                        OutputFunction originalFunction = (OutputFunction)t.GetProperty("Value").GetValue(listBox.SelectedItem, null);
                        OutputFunction newFunction = Edit(originalFunction);

                        // A cancelled wizard returns null and leaves the list unchanged.
                        if (newFunction != null)
                        {
                            object o = Activator.CreateInstance(t, new object[] { this, newFunction });
                            // The new wrapper goes in at the selected index before the old one is
                            // removed, so the edited item keeps its place; for A,B,C with B at 1:
                            // A,B',B,C, then A,B',C.
                            int i = listBox.SelectedIndex;
                            listBox.Items.Insert(i, o);
                            listBox.Items.Remove(listBox.SelectedItem);
                            listBox.SelectedIndex = i;
                            // m_List is changed in the same order so that it stays in step with
                            // the list box.
                            m_List.Insert(i, newFunction);
                            m_List.Remove(originalFunction);
                        }
                    }
            );

            listBox.SelectedIndexChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                    {
                        // SelectedIndex is -1 when nothing is selected, which disables Edit.
                        editButton.Enabled = listBox.SelectedIndex >= 0;
                    }
            );

            propertyGrid.PropertyChanged += new VisualHint.SmartPropertyGrid.PropertyGrid.PropertyChangedEventHandler(
                delegate(object sender, VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
                    {
                        // Only renames are checked; other property changes pass through.
                        if (e.PropertyEnum.Property.Name == "Name")
                        {
                            OutputFunction changedFunction = (e.PropertyEnum.Property.Value.TargetInstance as OutputFunction);

                            if (changedFunction != null)
                            {
                                foreach (Object o in m_List)
                                {
                                    OutputFunction outputFunction = o as OutputFunction;

                                    // A name clash with any other function in m_List undoes the
                                    // edit: renaming "Strobe" to an existing "Bell" restores
                                    // "Strobe", redraws the list and shows the error.
                                    if (!outputFunction.Equals(changedFunction) &&
                                        outputFunction.Name == changedFunction.Name)
                                    {
                                        e.PropertyEnum.Property.Value.SetValue(
                                            e.PropertyEnum.Property.Value.PreviousValue);
                                        listBox.Refresh();
                                        ShowMessageBox(GlobalizedResourceManager.GetString(
                                            "DuplicateOutputFunctionNameErrorText"),
                                            GlobalizedResourceManager.ResourceManager.GetString(
                                            "DuplicateOutputFunctionNameCaption"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error,
                                            MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }
                        }
                    }
            );

            return m_Form;
        }

        /// <summary>
        /// Create instance of a specified item.
        /// </summary>
        /// <param name="itemType">Type of the items contained in the collection.</param>
        /// <returns>Created item.</returns>
        protected override object CreateInstance(Type itemType)
        {
            // A cancelled wizard returns null, which is not added to the list;
            // GetObjectsFromInstance drops null entries.
            OutputFunction function = Edit(null);
            // CreateInstance has no position to fill, so a new function is appended to the end of
            // the live list.
            if (function != null)
            {
                m_List.Add(function);
            }
            return function;
        }

        /// <summary>
        /// Returns collection list of objects.
        /// </summary>
        /// <param name="instance">Instance of trhe object whose readonly properties are stored in the output list.</param>
        /// <returns>object properties list.</returns>
        protected override IList GetObjectsFromInstance(object instance)
        {
            IList objectsList = base.GetObjectsFromInstance(instance);
            // Walks backwards so that RemoveAt does not shift entries not yet checked: [f, null,
            // null] loses index 2, then 1, giving [f].
            for (int i = objectsList.Count - 1; i >= 0; i--)
            {
                if (objectsList[i] == null)
                {
                    objectsList.RemoveAt(i);
                }
            }

            return objectsList;
        }

        #region Private Methods
        /// <summary>
        /// Edits the particular output function of the output device.
        /// </summary>
        /// <param name="originalFunction">Output function selected for editing.</param>
        /// <returns>Edited output function.</returns>
        private OutputFunction Edit(OutputFunction originalFunction)
        {
            // Stays null unless the wizard is confirmed, which is how callers detect a cancel.
            OutputFunction newFunction = null;
            // The property being edited must belong to an OutputFunctionCollection; its Output
            // supplies the device and its supported patterns.
            OutputDevice outputDevice = (Context.Instance as OutputFunctionCollection).Output;
            List<OutputFunction> existingFunctions = new List<OutputFunction>();
            // Copies the list into a typed list for the wizard and throws if any entry is not an
            // OutputFunction.
            foreach (object o in m_List)
            {
                OutputFunction existingFunction = o as OutputFunction;
                if (existingFunction == null)
                {
                    throw new ApplicationException("OutputFunctionCollectionEditor m_List should only contain OutputFunctions");
                }
                existingFunctions.Add(existingFunction);
            }

            using (OutputFunctionWizard wizard = new OutputFunctionWizard(outputDevice,
               outputDevice.GetSupportedOutputPatternEnumerationStrings(), existingFunctions))
            {
                // Null when adding; the function being edited otherwise.
                wizard.OriginalFunction = originalFunction;
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    // The original is destroyed only after OK; a cancel leaves it untouched.
                    if (originalFunction != null)
                    {
                        originalFunction.Destroy();
                        originalFunction = null;
                    }

                    // A new function is always built, even when editing, so its type and scope can
                    // differ from the original's.
                    newFunction = OutputFunctionFactory.Make(wizard.FunctionType, wizard.SelectedScope);

                    // Only mutable function types take the wizard's settings; others keep what the
                    // factory gave them.
                    if (newFunction.FunctionType.IsMutable)
                    {
                        newFunction.Name = wizard.SelectedName;
                        newFunction.MaximumTimeBeforeDeactivationDisplay = wizard.SelectedOffTimerPeriod;
                        newFunction.OutputPattern = wizard.SelectedOutputPattern;
                        newFunction.SilentRule = wizard.SelectedSilentRule;
                        newFunction.SingleRingEnabled = wizard.SingleRingEnabled;
                        newFunction.LogicLevelDefinition = wizard.LogicLevelDefinitionType;
                        newFunction.SounderVolume = wizard.SounderVolume;
                        
                        AreaWideOutputFunction awof = newFunction as AreaWideOutputFunction;
                        if( awof != null )
                        {
                            // Areas already on the function are removed first, so only the
                            // wizard's selection remains.
                            foreach (Area area in awof.SourceAreaListPP)
                            {
                                awof.RemoveArea(area);
                            }
                            
                            foreach (Area area in wizard.SelectedAreas)
                            {
                                awof.AddArea(area);
                            }
                        }

                        KeypadSpecificOutputFunction kpsof = newFunction as KeypadSpecificOutputFunction;
                        if (kpsof != null)
                        {
                            // Areas here come from the device and not the wizard: the output's own
                            // area plus every area in scope of the keypad that owns its connected
                            // port.
                            foreach (Area area in kpsof.SourceAreaListPP)
                            {
                                kpsof.RemoveArea(area);
                            }

                            if (outputDevice.Area != null)
                            {
                                kpsof.AddArea(outputDevice.Area);
                            }
                            if (outputDevice.ConnectedTo != null && outputDevice.ConnectedTo.ParentDevice is SystemKeypadDevice)
                            {
                                SystemKeypadDevice keypad = outputDevice.ConnectedTo.ParentDevice as SystemKeypadDevice;
                                if (keypad != null)
                                {
                                    foreach (Area area in keypad.AreaScopePP)
                                    {
                                        kpsof.AddArea(area);
                                    }
                                }
                            }
                        }

                        DeviceSpecificOutputFunction dsof = newFunction as DeviceSpecificOutputFunction;
                        if (dsof != null)
                        {
                            dsof.SourceDevice = wizard.SourceDevice;
                        }

                        IPSpecificOutputFunction ipsof = newFunction as IPSpecificOutputFunction; 
                        if (ipsof != null)
                        {
                            ipsof.InternalPrograms = wizard.SelectedInternalProgramBitSet;
                        }

                        UserSpecificOutputFunction usof = newFunction as UserSpecificOutputFunction;
                        if (usof != null)
                        {
                            usof.UserActiveOutputFunctionUser = wizard.UserActiveOutputFunstionUser;

                            // Remove existing keypads
                            foreach (SystemKeypadDevice systemKeypad in usof.SystemKeypadDeviceListPP)
                            {
                                usof.RemoveSystemKeypadDevice(systemKeypad);
                            }

                            foreach (SystemKeypadDevice keypad in wizard.SelectedKeypads)
                            {
                                usof.AddSystemKeypadDevice(keypad);
                            }
                        }
                    }
                }
            }

            return newFunction;
        }

        /// <summary>
        /// To display the message box.
        /// </summary>
        /// <param name="text">Message to be displayed.</param>
        /// <param name="caption">Message box window header.</param>
        /// <param name="buttons">Message box buttons.</param>
        /// <param name="icon">Message box icon</param>
        /// <param name="defaultButton">Message box default button.</param>
        /// <returns>Dialog result.</returns>
        private DialogResult ShowMessageBox(
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            MessageBox mb = new MessageBox();
            // Owned by m_Form, so the message appears over the collection form.
            return mb.Show(m_Form, text, caption, buttons, icon, defaultButton);
        }
        #endregion
    }
}
