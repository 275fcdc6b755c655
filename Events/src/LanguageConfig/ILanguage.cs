namespace Events.LanguageConfig
{
    /// <summary>
    /// A language the user can choose: Id is the locale name, Flag the name of its flag image and
    /// ApplyButton the text of the confirm button in that language.
    /// </summary>
    public interface ILanguage
    {
        string Id { get; }

        string Name { get; }

        string Flag { get; }

        string ApplyButton { get; }
    }
}
