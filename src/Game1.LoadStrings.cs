/*
 * Reads saved high scores from a stream, one integer per line, into the game's score arrays.
 * LoadStrings, LoadStringsR and LoadStringsExp write into scores, and the two Survival variants
 * write into scoresSurvival. Each method reads the first five lines, then parses every line that
 * exists into the slot with the same index.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using EasyStorage;
namespace Zombie_Hunters
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region read/write data
         void LoadStrings(Stream stream)
        {
            // Disposing the StreamReader also closes the stream it wraps, so the caller can't
            // reuse the stream after this call.
            using (StreamReader reader = new StreamReader(stream))
            {
                // All five lines are read before any parsing, so a short file leaves nulls at the
                // end. For example, a stream holding "120", "80", "40" fills slots 0 to 2, and
                // slots 3 and 4 keep whatever values they held before.
                string[] hsLines = new string[5];
                for (int i = 0; i < hsLines.Length; i++)
                {
                    hsLines[i] = reader.ReadLine();
                }
                for (int i = 0; i < hsLines.Length; i++)
                {

                    // A null line means the stream ended, and its slot is skipped. int.Parse
                    // throws FormatException on non-numeric text, and scores needs at least five
                    // elements.
                    if (hsLines[i]!= null)
                    scores[i] = int.Parse(hsLines[i]);
                }
            }
        }
         /// <summary>
         /// Same five-line read as LoadStrings, but it fills scoresSurvival.
         /// </summary>
         void LoadStringsSurvival(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] hsLines = new string[5];
                for (int i = 0; i < hsLines.Length; i++)
                {
                    hsLines[i] = reader.ReadLine();
                }
                for (int i = 0; i < hsLines.Length; i++)
                {
                    if (hsLines[i] != null)

                        scoresSurvival[i] = int.Parse(hsLines[i]);
                }
            }
        }


         /// <summary>
         /// Writes into scores, the same target as LoadStrings.
         /// </summary>
         void LoadStringsR(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] hsLines = new string[5];
                for (int i = 0; i < hsLines.Length; i++)
                {
                    hsLines[i] = reader.ReadLine();
                }
                for (int i = 0; i < hsLines.Length; i++)
                {
                    if (hsLines[i] != null)
                    scores[i] = int.Parse(hsLines[i]);
                }
            }
        }
         /// <summary>
         /// Writes into scoresSurvival, the same as LoadStringsSurvival.
         /// </summary>
         void LoadStringsSurvivalR(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] hsLines = new string[5];
                for (int i = 0; i < hsLines.Length; i++)
                {
                    hsLines[i] = reader.ReadLine();
                }
                for (int i = 0; i < hsLines.Length; i++)
                {
                    if (hsLines[i] != null)
                    scoresSurvival[i] = int.Parse(hsLines[i]);
                }
            }
        }

         /// <summary>
         /// Also writes into scores.
         /// </summary>
         void LoadStringsExp(Stream stream)
        {
            using (StreamReader reader = new StreamReader(stream))
            {
                string[] hsLines = new string[5];
                for (int i = 0; i < hsLines.Length; i++)
                {
                    hsLines[i] = reader.ReadLine();
                }
                for (int i = 0; i < hsLines.Length; i++)
                {
                    if (hsLines[i] != null)
                    scores[i] = int.Parse(hsLines[i]);
                }
            }
        }
        #endregion read/write data
    }
}
