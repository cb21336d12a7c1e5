/*
 * holds a note's name and text, both empty rather than null until set, plus an index.
 */
namespace PassVolt
{
    //a stored note
    public class Note
    {
        public string name = "";
        public string text = "";
        public int index;
    }
}
