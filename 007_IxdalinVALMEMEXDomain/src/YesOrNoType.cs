using System;
using System.CodeDom.Compiler;

namespace Ixdalin.VALMEMEX.Domain
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.42")]
    public enum YesOrNoType
    {
        No,
        Yes,

        NO,

        YES,
    }
}
