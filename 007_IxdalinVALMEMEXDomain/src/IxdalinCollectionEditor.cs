/*
 * Customizes the standard collection editor dialog after the base class has built it. Controls of
 * the base form are found by name with a recursive search, relabeled from the globalized
 * resources, and a second property grid is laid over the built-in property browser. Selecting a
 * list entry shows that entry's Value in the grid, and edits in the grid repaint the list. When
 * the edited property is read-only, the add, remove and reorder buttons are hidden and the grid is
 * widened to the left.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
  /// <summary> Editor for selecting a collection of objects in the PropertyGrid
  /// </summary>
  internal class IxdalinCollectionEditor : CollectionEditor
  {
    public IxdalinCollectionEditor( Type type )
      : base( type )
    {
    }

    /// <summary>
    /// Each control looked up below is used without a null check, so the base form must contain
    /// controls with exactly these names.
    /// </summary>
    protected override CollectionForm CreateCollectionForm()
    {
      var collectionForm = base.CreateCollectionForm();
      collectionForm.StartPosition = FormStartPosition.CenterParent;
      collectionForm.Text = Context.PropertyDescriptor.DisplayName;
      collectionForm.HelpButton = false;
      // The control named "addButton" is held as bottomPanel; it is hidden for read-only
      // properties and gets the add-button text below.
      Control bottomPanel = FindControl(collectionForm, "addButton");
      Control removeButton = FindControl(collectionForm, "removeButton");
      Control upButton = FindControl(collectionForm, "upButton");
      Control downButton = FindControl(collectionForm, "downButton");
      var listBox = FindControl(collectionForm, "listbox") as ListBox;
      Control propertyBrowser = FindControl(collectionForm, "propertyBrowser");
      Control okButton = FindControl(collectionForm, "okButton");
      Control cancelButton = FindControl(collectionForm, "cancelButton");
      Control propertiesLabel = FindControl(collectionForm, "propertiesLabel");
      Control membersLabel = FindControl(collectionForm, "membersLabel");

      int width = 0;
      // For a read-only property the editing buttons are hidden and the grid grows 45 pixels to
      // the left. Example: a browser at left 200 and width 300 gives a grid at left 155 and width
      // 345, so both right edges stay at 500.
      if (Context.PropertyDescriptor.IsReadOnly)
      {
        bottomPanel.Visible = false;
        removeButton.Visible = false;
        upButton.Visible = false;
        downButton.Visible = false;
        width = 45;
      }

      var propertyGrid = new VisualHint.SmartPropertyGrid.PropertyGrid();
      propertyGrid.Name = "propertyGrid";
      propertyGrid.BorderStyle = BorderStyle.None;
      propertyGrid.CommentsHeight = 70;
      propertyGrid.CommentsVisibility = true;
      propertyGrid.LazyLoading = true;
      propertyGrid.NavigationKeyMode = VisualHint.SmartPropertyGrid.PropertyGrid.NavigationKeyModes.Extended;
      propertyGrid.ReadOnlyVisual = VisualHint.SmartPropertyGrid.PropertyGrid.ReadOnlyVisuals.None;
      propertyGrid.ShowDefaultValues = true;
      propertyGrid.TabKeyNavigationMode = VisualHint.SmartPropertyGrid.PropertyGrid.TabKeyNavigationModes.NextProperty;
      propertyGrid.ToolbarVisibility = true;
      propertyGrid.Left = GetAbsoluteLeft(propertyBrowser) - width;
      propertyGrid.Top = GetAbsoluteTop(propertyBrowser);
      propertyGrid.Width = propertyBrowser.Width + width;
      propertyGrid.Height = propertyBrowser.Height;
      propertyGrid.Anchor = propertyBrowser.Anchor;
      // Tag keeps the object whose collection property is being edited.
      propertyGrid.Tag = Context.Instance;
      collectionForm.Controls.Add(propertyGrid);
      // The new grid covers the original browser's area, so it is brought to the front to be drawn
      // and clicked instead of it.
      propertyGrid.BringToFront();

      propertiesLabel.Text = GlobalizedResourceManager.GetString( "PropertiesLabelText" );
      membersLabel.Text = GlobalizedResourceManager.GetString("MembersLabelText");
      bottomPanel.Text = GlobalizedResourceManager.GetString("AddButtonText");
      removeButton.Text = GlobalizedResourceManager.GetString("RemoveButtonText");
      okButton.Text = GlobalizedResourceManager.GetString( "OkButtonText" );
      cancelButton.Text = GlobalizedResourceManager.GetString("CancelButtonText");
      // Toolbar items 0 and 1 are taken as the categorized and alphabetical buttons for their
      // tooltips.
      propertyGrid.Toolbar.Items[0].ToolTipText = GlobalizedResourceManager.GetString("CategorizedToolTipText");
      propertyGrid.Toolbar.Items[1].ToolTipText = GlobalizedResourceManager.GetString("AlphabeticalToolTipText");

      // done with BL & UI rules like we do for property tab items
      propertyGrid.PropertyCreated += ( sender, e ) =>
                                      {
                                        // Each property the grid creates goes through the domain
                                        // rules first and then the UI rules, both at the Normal
                                        // browsable level.
                                        DomainBusinessRules.ProcessPropertyCreated( e.PropertyEnum, BrowsableLevelTypes.Normal );
                                        UIBusinessRules.ProcessPropertyCreated( e.PropertyEnum, BrowsableLevelTypes.Normal, false );
                                      };

      propertyGrid.PropertyChanged += ( sender, e ) =>
                                      {
                                        // Repaints the list so entries show text that reflects the
                                        // edited values.
                                        listBox.Refresh();
                                      };
      
	  listBox.SelectedIndexChanged += (sender, e) =>
                                      {
                                        // List entries are wrappers whose Value property, read by
                                        // reflection, is the object to edit; with no selection the
                                        // grid is cleared.
                                        propertyGrid.SelectedObject = listBox.SelectedItem != null ? Ixdalin.Utilities.Reflection.Reflection.GetType( listBox.SelectedItem ).GetProperty("Value").GetValue(listBox.SelectedItem, null) : null;
                                        if( propertyGrid.SelectedObject != null )
                                          propertiesLabel.Text = string.Format( GlobalizedResourceManager.GetString( "ItemPropertiesLabelText" ), propertyGrid.SelectedObject );
                                        else
                                          propertiesLabel.Text = GlobalizedResourceManager.GetString( "PropertiesLabelText" );
                                      };

      // Whenever the label text changes, it is set again from the current selection, so other
      // assignments to the label give way to the selected-item wording.
      propertiesLabel.TextChanged += ( sender, e ) =>
                                     {
                                       if( propertyGrid.SelectedObject != null )
                                         propertiesLabel.Text = string.Format( GlobalizedResourceManager.GetString( "ItemPropertiesLabelText" ), propertyGrid.SelectedObject );
                                       else
                                         propertiesLabel.Text = GlobalizedResourceManager.GetString( "PropertiesLabelText" );
                                     };


      return collectionForm;
    }

    /// <summary>
    /// Depth-first search that checks the control itself before its children and returns the first
    /// match, or null when no control has the name.
    /// </summary>
    protected static Control FindControl( Control ctrlToSearch, string ctrlNameToFind )
    {
      if( ctrlToSearch.Name == ctrlNameToFind )
        return ctrlToSearch;

      var enumerator = ctrlToSearch.Controls.GetEnumerator();
      while( enumerator.MoveNext() )
      {
        Control ctrl = FindControl( ( Control )enumerator.Current, ctrlNameToFind );
        if( ctrl != null )
          return ctrl;
      }

      return null;
    }

    /// <summary>
    /// Adds the control's Left to that of each ancestor until a control has no parent; a null
    /// control gives 0.
    /// </summary>
    protected static int GetAbsoluteLeft( Control ctrl )
    {
      if( ctrl != null )
        return ctrl.Left + GetAbsoluteLeft( ctrl.Parent );
      
      return 0;
    }

    /// <summary>
    /// Same sum as GetAbsoluteLeft, using Top along the parent chain.
    /// </summary>
    protected static int GetAbsoluteTop( Control ctrl )
    {
      if( ctrl != null )
        return ctrl.Top + GetAbsoluteTop( ctrl.Parent );
      
      return 0;
    }
  }
}
