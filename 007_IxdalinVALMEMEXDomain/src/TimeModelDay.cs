/*
 * Models one day entry of a time model: a priority plus a link to a day model, with both owner
 * links kept two-way. Setting DayModel or TimeModel unregisters the entry from the old owner and
 * registers it with the new one. Changes are reported upward as dirty marks through the linked day
 * model. XML deserialization stores only the day model's name, so AfterDeserialize must run
 * afterwards to attach the time model and look the day model up by that name.
 */
using System;
using Ixdalin.Utilities;
using System.Xml.Serialization;
using VisualHint.SmartPropertyGrid;
using Ixdalin.Utilities.Reflection;
using System.ComponentModel;

namespace Ixdalin.VALMEMEX.Domain
{
  [TypeConverter(typeof(GlobalizedObjectConverter))]
  public class TimeModelDay : DomainObject
  {
    #region Construction

    /// <summary>
    /// Parameterless constructor for deserialization; the links stay null until AfterDeserialize.
    /// </summary>
    protected TimeModelDay()
    {
    }

    /// <summary>
    /// Creates an entry with no day model and a null resource manager in the base.
    /// </summary>
    public TimeModelDay(int priority)
      : base((Ixdalin.Utilities.GlobalizedResourceManager)null)
    {
      m_Priority = priority;
    }

    /// <summary>
    /// dayModel must not be null, because its BelongsTo is read before the body runs. Assigning
    /// DayModel also registers this entry with it.
    /// </summary>
    public TimeModelDay(DayModel dayModel, int priority)
      : base(dayModel.BelongsTo.DefaultValuesResourceManager)
    {
      this.DayModel = dayModel;
      m_Priority = priority;
    }

    #endregion


    #region logger

    /// <summary>
    /// Used by AfterDeserialize and Destroy; each call is guarded by the matching IsXEnabled check.
    /// </summary>
    private readonly static log4net.ILog m_Logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    #endregion

    #region Properties

    [Browsable(false)]
    [XmlIgnore]
    public virtual int Id
    {
      get { return m_Id; }
    }

    [Browsable(false)]
    [XmlIgnore]
    protected virtual int DayIndex
    {
      // Position in the owning time model's day list, or -1 when detached. Example: the third
      // entry gives 2, so DayNumber is 3; a detached entry gives DayNumber 0.
      get { if (m_TimeModel != null) return m_TimeModel.TimeModelDayList.IndexOf(this); else return -1; }
      set { }
    }

    [Browsable(false)]
    public virtual int DayNumber
    {
      get { return DayIndex + 1; }
      // DayNumber is derived, so the empty setter drops any value. XmlSerializer can still write
      // it and read it back with no effect.
      set { }
    }

    [PropertyFeel("trackbaredit")]
    [PropertyValidator(typeof(GlobalizedPropertyValidatorMinMax), 1, 100)]
    public virtual int Priority
    {
      get { return m_Priority; }
      // Marks dirty only when the value actually changes. The attribute limits grid input to
      // 1..100; the field starts at 50.
      set { if (m_Priority != value) { m_Priority = value; SetUserDatabaseObjectsDirty(); } }
    }

    [TypeConverter(typeof(DayModelConverter))]
    [XmlIgnore]
    public virtual DayModel DayModel
    {
      get { return m_DayModel; }
      set
      {
        // The old link is marked dirty before m_DayModel is reassigned, because
        // SetUserDatabaseObjectsDirty goes through m_DayModel. Assigning the same value does
        // nothing; assigning null only detaches.
        if (m_DayModel != value)
        {
          if (m_DayModel != null)
          {
            SetUserDatabaseObjectsDirty();
            m_DayModel.RemoveTimeModelDay(this);
          }
          if (value != null)
          {
            value.AddTimeModelDay(this);
            value.SetUserDatabaseObjectsDirty();
          }
          m_DayModel = value;
        }
      }
    }

    [Browsable(false)]
    [XmlElement(ElementName = "DayModel")]
    public virtual string  DayModelName
    {
        // Reads the live day model's name when writing XML. The setter only records the name for
        // AfterDeserialize and does not change DayModel.
        get  { if (this.DayModel == null) return null; else return this.DayModel.Name;}
        set { m_DayModelName = value;}
    }

    /// <summary>
    /// Returns the name stored from XML, which can differ from DayModelName once the link has
    /// changed.
    /// </summary>
    public virtual string GetDayModelName()
    {
        return m_DayModelName;
    }


    [BrowsableLevel(BrowsableLevelTypes.Engineering)]
    [XmlIgnore]
    public virtual TimeModel TimeModel
    {
      get { return m_TimeModel; }
      set
      {
        // Re-links the same way as DayModel, but the dirty mark still goes through the day model,
        // not the time model.
        if (m_TimeModel != value)
        {
          if (m_TimeModel != null)
          {
            m_TimeModel.RemoveTimeModelDay(this);
          }
          if (value != null)
          {
            value.AddTimeModelDay(this);
          }
          m_TimeModel = value; SetUserDatabaseObjectsDirty();
        }
      }
    }

    #endregion Properties


    [Browsable(false)]
    [ReflectionIgnore(true)]
    [XmlIgnore]
    public virtual TimeModelDay Instance
    {
      get { return this; }
    }
    
    #region Internals


    private void SetUserDatabaseObjectsDirty()
    {
      // Does nothing when no day model is linked.
      if (m_DayModel != null) m_DayModel.SetUserDatabaseObjectsDirty();
    }

    internal virtual void AfterDeserialize(TimeModel timeModel)
    {
      // Sets both fields directly, without calling AddTimeModelDay or AddDayModel registration.
      // The lookup runs over a copy of the day models of the time model's owner and is skipped for
      // an empty name. When no day model matches, it stays null and an error is logged.
      m_TimeModel = timeModel;
      if (!string.IsNullOrEmpty(m_DayModelName))
      {
        m_DayModel = m_TimeModel.BelongsTo.DayModelListPP.Find(dm => dm.Name == m_DayModelName);
        if (m_DayModel == null) if (m_Logger.IsErrorEnabled) m_Logger.ErrorFormat("DayModel '{0}' was not found", m_DayModelName);
      }
    }


    public virtual void Destroy()
    {
      if (m_Logger.IsInfoEnabled)
      {
        m_Logger.InfoFormat("Destroy TimeModelDay {0}", this);
      }
      // TimeModel must be set here, or this line throws. Setting DayModel to null then unregisters
      // the entry and marks the old day model dirty.
      this.TimeModel.RemoveTimeModelDay(this);
      this.DayModel = null;
    }


    #endregion Internals
    #region Display
    public override string ToString()
    {
      // Returns an empty string when no day model is linked.
      if (this.DayModel == null) return string.Empty;
      return this.DayModel.ToString();
    }
    #endregion Display


    #region Member Variables

    private int m_Id;
    private DayModel m_DayModel;
    private TimeModel m_TimeModel;
    private int m_Priority = 50;
    private string m_DayModelName = string.Empty;

    #endregion
  }
}
