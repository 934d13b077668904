/*
 * Splits a string into tokens at any of a set of delimiter characters, with a single space used
 * when none are given. Each enumeration, and each read of Count, builds a fresh nested enumerator
 * that parses the whole string up front into an array. Runs of delimiters never yield empty
 * tokens.
 */
using System;
using System.Collections;
using System.Text;

namespace CommLib.Utils
{
  /// <summary>
  /// Summary description for StringTokenizer.
  /// 
  /// Example: 
  /// string s1 = "this is a test";
  /// foreach(string stoken in new StringTokenizer(s1, new char[]{' '}))
  /// {
  ///     Console.WriteLine("string token: {0}", stoken);
  /// }
  /// </summary>
  public class StringTokenizer : IEnumerable
  {
      private const char DEFAULT_DELIMITER = ' ';

      private string outerStringToTokenize = null;

      private char[] outerDelims = null;
          
      public StringTokenizer( string str)
      {
          this.outerStringToTokenize = str;
          this.outerDelims = new char[1]{DEFAULT_DELIMITER};
      }

      /// <summary>
      /// The array is used as given; a null string makes enumeration and Count throw when the parse
      /// starts.
      /// </summary>
      public StringTokenizer( string str, char[] delimsIN )
      {
          this.outerStringToTokenize = str;
          this.outerDelims = delimsIN;
      }

      /// <summary>
      /// Every call parses again, so separate foreach loops do not share a position.
      /// </summary>
      public IEnumerator GetEnumerator()
      {

          StringTokenizerEnumerator stEmum = 
              new StringTokenizerEnumerator(outerStringToTokenize, this.outerDelims);

          return stEmum;

      }

      /// <summary>
      /// Parses the whole string on each read, costing the same as a full enumeration.
      /// </summary>
      public int Count
      {
          get
          {
              StringTokenizerEnumerator stEmum = new StringTokenizerEnumerator(outerStringToTokenize, this.outerDelims);
              return stEmum.Count;
          }
      }

      // Nested class is used to enumerate over 
      // items within the string array.
      private class StringTokenizerEnumerator : IEnumerator
      {
          private string stringToTokenize;

          private string[] stringTokenArray; // stores parsed items.
          private char[] delims;

          /// <summary>
          /// Starts before the first token, so MoveNext must be called before Current.
          /// </summary>
          int currentStringArrayIndex = -1;

          public StringTokenizerEnumerator(string str, char[] delimsIN)
          {
              stringToTokenize = str;
              this.delims = delimsIN;
              ParseString();
          }

          // Walk through the string and output tokens to the
          // string array.
          public void ParseString()
          {
              // Characters build the current token until a delimiter arrives; the delimiter only
              // closes a non-empty token. With delimiter ',' the input ",a,,b," gives "a" and "b",
              // with no empty tokens at either end or between the commas.
              char[] stringToTokenizeCharArray = stringToTokenize.ToCharArray();
              ArrayList charList = new ArrayList(stringToTokenize.Length);
              StringBuilder strBld = new StringBuilder(stringToTokenize.Length);
              for (int i = 0; i < stringToTokenizeCharArray.Length; i++)
              {
                  bool CharInDelimArray = false; // reset for each character
                  for (int delimArrayIndex = 0; delimArrayIndex < delims.Length; delimArrayIndex++)
                  {
                      if (delims[delimArrayIndex] == stringToTokenizeCharArray[i])
                      {
                          CharInDelimArray = true;
                          break;
                      }
                  }
                  
                  if (CharInDelimArray == false) // it's part of the string so add it
                  {
                      strBld.Append(stringToTokenizeCharArray[i]);
                  }
                  else if (strBld.Length > 0)
                  {
                      // add partial string
                      charList.Add(strBld.ToString()); 
                      strBld = new StringBuilder(stringToTokenize.Length);
                  }
              }
              // add the last token
              if (strBld.Length > 0)
              {
                  // The string may end without a delimiter, so the pending token is added here.
                  charList.Add(strBld.ToString());
              }
              stringTokenArray = (string[]) charList.ToArray(typeof(string));
          }   // end ParseString()

          public Object Current
          {
              get
              {
                  // Reading before the first MoveNext or after it returned false throws
                  // IndexOutOfRangeException.
                  return stringTokenArray[currentStringArrayIndex];
              }
          }

          public bool MoveNext()
          {
              // Pre-increment moves to the next token before the bounds check; once past the end
              // the index keeps growing on later calls.
              if ((++currentStringArrayIndex) >= stringTokenArray.Length)
              {
                  return false;
              }
              else
                  return true;
          }

          public void Reset()
          {
              // Returns to before the first token without parsing again.
              currentStringArrayIndex = -1;
          }

          public int Count  
          {
              get
              {
                  return stringTokenArray.Length;
              }
          }
      } //class StringTokenizerEnumerator : IEnumerator
  } // class StringTokenizer
} // namespace CommLib.Utils
