namespace DallaVo.Localisation
{
    /// <summary>
    /// Turns a formatted localisation key into the text of the current language.
    /// </summary>
    public interface ILocalisationConverter
    {
        string ConvertLocalisationText(string key);
    }
}
