/*
 * Holds three user-management permissions as booleans and converts them to and from one packed
 * integer. Value packs the flags for storage and unpacks an integer with private masks. None and
 * All are shortcuts that switch all three flags together. ToString picks a localized label for
 * none, all or a partial set. Every flag setter reports a change through
 * SetUserDatabaseObjectsDirty.
 */
using System.ComponentModel;
using Ixdalin.Utilities;
using VisualHint.SmartPropertyGrid;

namespace Ixdalin.VALMEMEX.Domain
{
  [TypeConverter(typeof(GlobalizedObjectConverter))]
  public class UserCategoryOperationSet : CategoryOperationSet
  {
    #region Constructor
    public UserCategoryOperationSet()
    {
    }
    #endregion Constructor


    #region Properties
    /// <summary>
    /// OperationId(2) matches this flag's position as the second argument of the BitSetToDecimal
    /// call in Value. The setter marks dirty even when the value does not change.
    /// </summary>
    [PropertyFeel("checkbox")]
    [PropertyValueDisplayedAs("", "")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [OperationId(2)]
    [SortedProperty(50)]
    // FreigabeEndbenutzerAnlegen&SchluesselaenderungAnGeloeschtenEndbenutzerGesperrt(MOD1)
    // "Endbenutzer anzulegen" - new User without Template assignment
    public virtual bool MayAddEndUser
    {
      get { return m_MayAddEndUser; }
      set { m_MayAddEndUser = value; SetUserDatabaseObjectsDirty(); }
    }

    /// <summary>
    /// OperationId(6) matches its sixth argument position in Value.
    /// </summary>
    [PropertyFeel("checkbox")]
    [PropertyValueDisplayedAs("", "")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [OperationId(6)]
    [SortedProperty(51)]
    // FreigabeEndbenutzerAnlegen&SchluesselaenderungAnGeloeschtenEndbenutzerGesperrt(MOD1)
    public virtual bool MayDeleteEndUser
    {
      get { return m_MayDeleteEndUser; }
      set { m_MayDeleteEndUser = value; SetUserDatabaseObjectsDirty(); }
    }

    /// <summary>
    /// OperationId(12) matches its twelfth argument position in Value.
    /// </summary>
    [PropertyFeel("checkbox")]
    [PropertyValueDisplayedAs("", "")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [OperationId(12)]
    [SortedProperty(52)]
    // FreigabeEndbenutzerAnlegen&SchluesselaenderungAnGeloeschtenEndbenutzerGesperrt(MOD1)
    // "Endbenutzer -Schlüssel zu ändern"
    public virtual bool MayChangeEndUserPasscode
    {
      get { return m_MayChangeEndUserPasscode; }
      set { m_MayChangeEndUserPasscode = value; SetUserDatabaseObjectsDirty(); }
    }

    [PropertyFeel("checkbox")]
    [PropertyValueDisplayedAs("", "")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [SortedProperty(1)]
    public virtual bool None
    {
      get { return Value == (int)UserCategoryOperationBits.None; }
      // Unchecking None writes All, so every flag turns on, not just the previous selection.
      set { Value = value ? (int)UserCategoryOperationBits.None : (int)UserCategoryOperationBits.All; }
    }

    [PropertyFeel("checkbox")]
    [PropertyValueDisplayedAs("", "")]
    [PropertyLook(typeof(PropertyCheckboxLook))]
    [SortedProperty(99)]
    public virtual bool All
    {
        get { return Value == (int)UserCategoryOperationBits.All; }
        // Unchecking All clears every flag.
        set { Value = value ? (int)UserCategoryOperationBits.All : (int)UserCategoryOperationBits.None; }
    }
    #endregion Properties


    #region Internals

    [Browsable(false)]
    public virtual int Value
    {
      get
      {
        // Only argument positions 2, 6 and 12 carry flags; the rest are fixed false. Keep these
        // positions in step with the masks the setter uses.
        return OperationSet.BitSetToDecimal
          (
              false,
              MayAddEndUser,
              false,
              false,
              false,
              MayDeleteEndUser,
              false,
              false,
              false,
              false,
              false,
              MayChangeEndUserPasscode,
              false,
              false,
              false,
              false
          );
      }
      set
      {
        // Each flag is set from its own mask, and other bits are ignored. Example: 0x22 turns add
        // and delete on and passcode off. Each assignment goes through a property setter, so one
        // Value write marks dirty three times.
        MayAddEndUser = (value & (int)UserCategoryOperationBits.MayAddEndUser) == (int)UserCategoryOperationBits.MayAddEndUser;
        MayDeleteEndUser = (value & (int)UserCategoryOperationBits.MayDeleteEndUser) == (int)UserCategoryOperationBits.MayDeleteEndUser;
        MayChangeEndUserPasscode = (value & (int)UserCategoryOperationBits.MayChangeEndUserPasscode) == (int)UserCategoryOperationBits.MayChangeEndUserPasscode;
      }
    }

    #endregion Internals
    #region Display
    public override string ToString()
    {
      // None is checked first, so a set with no flags always shows the None label.
      if (None) return GlobalizedResourceManager.GetString("UserCategoryOperationSet.None.DisplayName");
      else if (All) return GlobalizedResourceManager.GetString("UserCategoryOperationSet.All.DisplayName");
      else return GlobalizedResourceManager.GetString("UserCategoryOperationSet.Partial.DisplayName");
    }
    #endregion Display

    #region Member Variables

    private enum UserCategoryOperationBits
    {
      None = 0x00000000,
      MayAddEndUser = 0x00002,
      MayDeleteEndUser = 0x00020,
      MayChangeEndUserPasscode = 0x00800,
      /// <summary>
      /// All is the OR of the three single-flag masks.
      /// </summary>
      All = 0x00822   // (0b100000100010)
    }

    private bool m_MayAddEndUser;
    private bool m_MayDeleteEndUser;
    private bool m_MayChangeEndUserPasscode;
    #endregion
  }
}
