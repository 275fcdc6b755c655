namespace Events.Domain.Entities
{
    using Newtonsoft.Json;
    using SQLite;

    /// <summary>
    /// Документ, привязанный к доклад.
    /// </summary>
    [ConferenceTable("attachments")]
    public class AttachmentEntity : DocumentEntity
    {
        public AttachmentEntity()
        {

        }

        /// <summary>
        /// Переопределение свойства FileName для того, чтобы опредилить поведение при десериализации файла (Name должно браться из корневого элемента атрибута name).
        /// </summary>
        /// <remarks>
        /// <element name="attachment">
        ///     <element name="title">Документ, привязанный к доладу</element>
        ///     <attribute name="name">Report.doc</attribute>
        /// </element>
        /// </remarks>
        [JsonIgnore]
        public override string FileName
        {
            // Read-only and ignored by JSON, so the file name always comes from Name.
            get { return Name; }
        }

        /// <summary>
        /// Идентификатор сессии, к которой привязан документ.
        /// </summary>
        [JsonProperty("SessionId")]
        public int SessionId { get; set; }

        /// <summary>
        /// Размер файла.
        /// </summary>
        [JsonProperty("Size")]
        public string Size
        {
            // Empty or absent input leaves ExpectedSize as it was, so this then reports that
            // earlier value as text.
            get { return ExpectedSize.ToString(); }
            internal set
            {
                if (!string.IsNullOrEmpty(value))
                { 
                    // Throws on text that is not a whole number, such as "12 KB"; "2048" gives an
                    // ExpectedSize of 2048.
                    ExpectedSize = long.Parse(value);
                }
            }
        }
    }
}
