using System;

namespace DallaVo.Json
{
    /// <summary>
    /// Marks a member that the JSON export leaves out.
    /// </summary>
    public class SerialiseIgnoreAttribute : Attribute
    {
    }
}
