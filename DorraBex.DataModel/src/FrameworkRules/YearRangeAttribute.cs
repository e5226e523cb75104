/*
 * Year range attribute that reads its minimum and maximum years as integer properties, looked up
 * by name on the shared data-model configuration.
 */
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel.FrameworkRules
{
    public class YearRangeAttribute : DorraBex.Framework.Validation.Attributes.YearRangeAttribute
    {
        public YearRangeAttribute(string minValuePropertyName, string maxValuePropertyName)
            : base(DataModelConfiguration.Instance.GetPropertyByName<int>(minValuePropertyName), DataModelConfiguration.Instance.GetPropertyByName<int>(maxValuePropertyName))
        {
        }
    }
}
