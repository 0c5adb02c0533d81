// Stand-in of the Play Games saved-games API: the metadata changes sent with a commit (the
// description).
namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        private readonly string description;

        private SavedGameMetadataUpdate(string description)
        {
            this.description = description;
        }

        // Null when the update leaves the description as it is.
        internal string Description
        {
            get { return description; }
        }

        public class Builder
        {
            private string description;

            public Builder WithUpdatedDescription(string description)
            {
                this.description = description;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate(description);
            }
        }
    }
}
