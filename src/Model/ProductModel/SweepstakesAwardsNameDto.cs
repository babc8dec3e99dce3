using System;

namespace PosCommons.Model.ProductModel
{
    /// <summary>
    /// Flat view joining a draw with one of its awards.
    /// </summary>
    [Serializable]
    public class SweepstakesAwardsNameDto
    {
        /// <summary>
        /// 抽奖活动ID
        /// </summary>
        public string sweepstakesId { get; set; }

        /// <summary>
        /// 抽奖活动名称
        /// </summary>
        public string sweepstakesName { get; set; }

        /// <summary>
        /// 奖项ID
        /// </summary>
        public string itemId { get; set; }

        /// <summary>
        /// 奖项名称
        /// </summary>
        public string awardsPrizeName { get; set; }
    }
}
