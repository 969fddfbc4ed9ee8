    /// <summary>
    /// Pairs a player with the training item assigned to them; both fields are publicly writable.
    /// </summary>
    public class PlayerInTraining
    {

        public Player player;
        public TrainingItem item;

        public PlayerInTraining(Player player, TrainingItem item)
        {
            this.player = player;
            this.item = item;
        }
    }
