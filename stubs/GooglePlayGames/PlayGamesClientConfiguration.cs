// Stand-in of the Play Games sign-in service's client configuration: whether saved games are on.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        private readonly bool savedGamesEnabled;

        private PlayGamesClientConfiguration(Builder builder)
        {
            savedGamesEnabled = builder.savedGames;
        }

        internal bool SavedGamesEnabled
        {
            get { return savedGamesEnabled; }
        }

        /// <summary>
        /// Unlike the plugin's builder, this one can switch on saved games only.
        /// </summary>
        public class Builder
        {
            internal bool savedGames;

            public Builder EnableSavedGames()
            {
                savedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(this);
            }
        }
    }
}
