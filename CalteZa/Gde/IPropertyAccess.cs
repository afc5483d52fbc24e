using System;
using System.Collections;
using System.Collections.Generic;

namespace CalteZa.Gde
{
/// <summary>
/// Property store that the banking helpers read. Components and properties are looked up by name,
/// and values are passed as strings.
/// </summary>
public interface IPropertyAccess
{
    /// <summary>
    /// The banking helpers compare the result with == against fixed strings, so a null result
    /// matches none of them.
    /// </summary>
    string GetPropertyValue(string component, string property);

    void SetPropertyValue(string component, string property, string value);

    /// <summary>
    /// Find all components that match a .NET regular expression
    /// </summary>
    /// <param name="regex">A string in writing .NET regular expression that will be used to find components</param>
    /// <returns>List of names of components that match</returns>
    ArrayList FindComponentsMatching(string regex);

    /// <summary>
    /// Call this before doing any Get/SetPropertyValue() operations.  This merely suppresses displaying
    /// value changes until EndUpdate() is called at the end.   This has two benefits: UI updates are only
    /// performed once rather than after every changed value, and the UI displays properties in alphabetical
    /// order (otherwise is sorted in usage order - proprietary order).
    /// </summary>
    void BeginUpdate();

    /// <summary>
    /// Call this after all Get/SetPropertyValue() operations have been completed.
    /// Repaints the properties panel.
    /// </summary>
    void EndUpdate();

    /// <summary>
    /// Call this after an optional number of set operations followed by a component request.
    /// </summary>
    void EndUpdate(string component);

    /// <summary>
    /// Indicates if a <c>component</c> has a <c>port</c> with given name
    /// </summary>
    bool HasPort(string component, string portName);

    /// <summary>
    /// Indicates if a <c>component</c> contains a <c>property</c>
    /// </summary>
    bool HasProperty(string component, string property);

    /// <summary>
    /// Lists the names of the delay properties of the component.
    /// </summary>
    List<string> GetDelayProperties(string component);

    string GetPropertyDescription(string component, string property);
    /// <summary>
    /// Type, minimum, maximum and step are all returned as strings, and callers parse them as they
    /// need.
    /// </summary>
    string GetPropertyType(string component, string property);
    string GetPropertyMin(string component, string property);
    string GetPropertyMax(string component, string property);
    string GetPropertyDelta(string component, string property);
    /// <summary>
    /// Writes the step value as a string, in the same form GetPropertyDelta returns.
    /// </summary>
    void SetPropertyDelta(string component, string property, string value);

    /// <summary>
    /// Enable the component properties dialog box
    /// </summary>
    void EnablePropertyWindow();

    /// <summary>
    /// Disable the component properties dialog box
    /// </summary>
    void DisablePropertyWindow();

    /// <summary>
    /// Return an encrypted version of the given string than can be embedded in TConf configuration file
    /// </summary>
    /// <param name="s">String to be encrypted</param>
    /// <returns>Encrypted output of s</returns>
    string Encrypt(string s);

    /// <summary>
    /// Get the index value of an enum property 
    /// </summary>
    /// <param name="component">Component's name</param>
    /// <param name="property">Property's name</param>
    int GetEnumValue(string component, string property);

    /// <summary>
    /// Updates the properties menu for given level
    /// </summary>
    /// <param name="component">Component Name</param>
    /// <param name="runMode">
    /// Design mode - level 1 , Run mode - level 3
    /// </param>
    void UpdateComponentProperties(string component, bool runMode);
}

}  // namespace CalteZa.Gde
