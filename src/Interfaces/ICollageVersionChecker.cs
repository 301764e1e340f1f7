using System.Xml.Linq;

namespace Mivolin.ProductParsing.Interfaces;

/// <summary>
/// This interface have method for checking xml version
/// </summary>
public interface ICollageVersionChecker
{
    /// <summary>
    /// This function check existance of version attribute in  document and thow a template exception is it is not found
    /// </summary>
    /// <param name="customizationData">Xml document for parsing</param>
    void EnsureVersion(XElement customizationData);
}
