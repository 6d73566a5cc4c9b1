namespace UI
{
    /// <summary>
    /// A name with a flag, such as a profile and whether it is used.
    /// </summary>
    public class StringBoolObject
    {
        public string StringValue { get; set; }
        public bool BoolValue { get; set; }

        public StringBoolObject(string stringValue, bool boolValue)
        {
            StringValue = stringValue;
            BoolValue = boolValue;
        }
    }
}
