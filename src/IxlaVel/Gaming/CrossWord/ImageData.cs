using UnityEngine;
using System.Collections.Generic;
namespace IxlaVel.Gaming.CrossWord
{
    /// <summary>
    /// This class stores all information related to Image Data.
    /// </summary>
    [System.Serializable]
    public class ImageData
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ImageData()
        {
            SetDefaults();
        }
		/// <summary>
		/// Constructor to initialize ImageData with speciefed parameters.
		/// </summary>
		/// <param name="puzzleNo">id of the puzzle</param>
		/// <param name="row">row value of tile </param>
		/// <param name="col">column value of tile</param>
		/// <param name="filename">filename for imagedata</param>
		/// <param name="answer">answer of imagedata</param>
		/// <param name="isDirection">direction if imageData</param>
		/// <param name="swipList">swipelist for imagedata</param>
        public ImageData(int puzzleNo, int row, int col, string filename, string answer, bool isDirection, string swipList)
        {
            // SetDefaults first so the hint and tile fields start cleared before the given values
            // are set.
            SetDefaults();
            PuzzleNo = puzzleNo;
            Row = row;
            Column = col;
            Filename = filename;
            Answer = answer;
            IsHorizontal = isDirection;
            SwipeBoxList = swipList;
        }
        /// <summary>
        /// Function to set the default data for this class.
        /// </summary>
        public void SetDefaults()
        {
            PuzzleNo = -1;
            Row = -1;
            Column = -1;
            Filename = string.Empty;
            Answer = string.Empty;
            IsHorizontal = false;
            SwipeBoxList = string.Empty;
            // Stays null until the first hint; StartNewGame allocates hint arrays for a null, but
            // other tile arrays remain null.
            RevealedTile = null;
            StoredTileForUnanswerdLevel = string.Empty;
            StoredTilesForAnswer = string.Empty;
            TempName = null;
            Selected = null;
            TextureName = null;
            GridSelectedHoverTiles = null;
            ReVealedAlready = null;
            // Null here means no removal has been recorded for this word.
            RemovedLatersNoArray = null;
            RemovedLetters = 0;
            RemovableLetters = string.Empty;
            RevealbleLetters = string.Empty;
            AvailRevelLetter = string.Empty;
            RevealedLetters = 0;
            TextPos = 0;
        }

        public int PuzzleNo;
        public int Row;
        public int Column;
        public string Filename;
        /// <summary>
        /// Also set by SetDefaults, which every constructor calls.
        /// </summary>
        public string Answer = string.Empty;
        public bool IsHorizontal;
        public string SwipeBoxList = string.Empty;
        public string StoredTileForUnanswerdLevel;
        public string StoredTilesForAnswer;
        public List<List<bool>> GridSelectedHoverTiles;
        public bool[] ReVealedAlready;
        /// <summary>
        /// 1-based answer positions that are revealed, at index position-1; 0 marks unrevealed.
        /// </summary>
        public int[] RevealedTile;
        /// <summary>
        /// 1-based numbers of removed option tiles, in removal order; 0 marks an empty slot.
        /// </summary>
        public int[] RemovedLatersNoArray;
        /// <summary>
        /// Option tile letters, with removed positions replaced by spaces.
        /// </summary>
        public string RemovableLetters;
        public string RevealbleLetters;
        public int RevealedLetters;
        public int RemovedLetters;
        /// <summary>
        /// Answer letters not yet revealed, revealed positions replaced by spaces.
        /// </summary>
        public string AvailRevelLetter;
        public string[] TempName;
        public string[] Selected;
        public string[] TextureName;
        public int TextPos;
    }
}
