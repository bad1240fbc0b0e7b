/*
 * Abstract base that keeps a per-object list of diagnostic action names, with duplicates kept out
 * by the add method; the list is hidden from the grid and XML and marked ReflectionIgnore.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Ixdalin.Utilities;
using Ixdalin.Utilities.Reflection;

namespace Ixdalin.VALMEMEX.Domain
{
    public abstract class DiagnosticObject : DomainObject
    {
        /// <summary>
        /// Created with the object and never replaced by this class, so a caller holding the
        /// returned list sees later changes. Adding to it directly skips the duplicate check.
        /// </summary>
        private List<string> m_AvailableDiagnosticActions = new List<string>();

        protected DiagnosticObject()
        {
        }

        public DiagnosticObject(Ixdalin.Utilities.GlobalizedResourceManager defaultValuesResourceManager) : base(defaultValuesResourceManager)
        {
        }

        [Browsable(false)]
        [ReflectionIgnore(true)]
        [XmlIgnore]
        public virtual List<string> AvailableDiagnosticActions
        {
            get { return m_AvailableDiagnosticActions; }
        }

        public virtual void AddAvailableDiagnosticAction(string diagnosticAction)
        {
            // Contains uses string equality, so adding the same name twice keeps one entry.
            if (!AvailableDiagnosticActions.Contains(diagnosticAction))
            {
                AvailableDiagnosticActions.Add(diagnosticAction);
            }
        }

        public virtual void RemoveAvailableDiagnosticAction(string diagnosticAction)
        {
            if (AvailableDiagnosticActions.Contains(diagnosticAction))
            {
                AvailableDiagnosticActions.Remove(diagnosticAction);
            }
        }

        public virtual void ClearAvailableDiagnosticActions()
        {
            AvailableDiagnosticActions.Clear();
        }
    }
}
