using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace IxlaVel.Gaming.CrossWord
{
    /// <summary>
    /// This class stores all information related to Puzzle.
    /// </summary>
    [XmlInclude(typeof(ImageData))]
    [System.Serializable]
    public class PuzzleData
    {
        /// <summary>
        /// Defaults to -1 until assigned.
        /// </summary>
        public int PuzzleNo;
        /// <summary>
        /// Defaults to -1; both constructors taking a key overwrite it after SetDefaults.
        /// </summary>
        public int Key;
        public List<ImageData> WordList;
        public List<List<string>> PuzzleAnswer;
        public List<List<string>> GridTexture;
        public List<List<string>> IsGreenGrid;
        public ArrayList RevealedAnswers;
        /// <summary>
        /// Fixed at 9 entries by SetDefaults, so a grid holds at most 9 words per direction.
        /// </summary>
        public string[] horizontalAnswer;
        public string[] VerticallAnswer;
        /// <summary>
        /// Starts at 1, not 0.
        /// </summary>
        public int horZIndex;
        public int verIndex;
        public List<List<string>> SwipedList;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public PuzzleData()
        {
            SetDefaults();
        }
        /// <summary>
        /// Constructor to initialize PuzzleData with Key value .
        /// </summary>
        /// <param name="key"> key for the puzzle</param>
        public PuzzleData(int key)
        {
            // SetDefaults first, because it resets Key to -1 and would erase the argument.
            SetDefaults();
            Key = key;
        }
        /// <summary>
        /// Constructor to initialize PuzzleData with key and puzzleNo.
        /// </summary>
        /// <param name="key">key value for the puzzle.</param>
        /// <param name="puzzleNo">Id for the puzzle.</param>
        public PuzzleData(int key, int puzzleNo)
        {
            SetDefaults();
            Key = key;
            PuzzleNo = puzzleNo;
        }
        /// <summary>
        /// Function to set the default data for this class.
        /// </summary>
        public void SetDefaults()
        {
            // Every collection is allocated so a fresh puzzle never has null lists.
            WordList = new List<ImageData>();
            Key = -1;
            PuzzleNo = -1;
            PuzzleAnswer = new List<List<string>>();
            GridTexture = new List<List<string>>();
            IsGreenGrid = new List<List<string>>();
            SwipedList = new List<List<string>>();
            RevealedAnswers = new ArrayList();

            horizontalAnswer = new string[9];
            VerticallAnswer = new string[9];
            horZIndex = 1;
            verIndex = 1;
        }
    }
}
