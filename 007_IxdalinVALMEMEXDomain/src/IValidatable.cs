/*
 * Validation checks that return lists of errors, with overloads that take an existing list, plus
 * per-property checks for general, VdS, EN Grade 3 and unique-name rules.
 */
namespace Ixdalin.VALMEMEX.Domain
{
    using System.Collections.Generic;

    public interface IValidatable
    {
		List<ValidationError> Validate();
		List<ValidationError> ValidateUniqueName();
		List<ValidationError> ValidateUniqueName(List<ValidationError> existingErrors);
		List<ValidationError> Validate(List<ValidationError> existingErrors);
		bool IsValid(string propertyName);
        bool IsValidVDS(string propertyName);
        bool IsValidENGrade3(string propertyName);
        bool IsValidUniqueName(string propertyName);
    }
}
