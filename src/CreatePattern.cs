/*
 * Prints each pattern as a row of mlen slots, followed by its count and its support. Each key is
 * split at commas. Tokens longer than three characters are read as a two-digit position and a
 * three-digit item, and items that share a position are listed together in that slot.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;

namespace PartialPeriodic
{
	public class CreatePattern
	{
		
		public CreatePattern(int mlen, double min_sup, int segno, Dictionary<string,int> dPattern)
		{
			string[] arrayCanPattern;
			string delimStr;
			string cPattern;
			Regex regex;
			string[] arrayTmp;
			int n;
			int pos;
			int item;
			string resultPattern;
			int freq;
			double freq_pct;
			int i;
			foreach(KeyValuePair<string,int> pair in dPattern)
			{
				arrayCanPattern = new string[mlen+1];
			
				delimStr = "(,)";
       			cPattern= pair.Key;

			    regex = new Regex( delimStr );
			    // The capturing group keeps the commas as separate elements, and the length test
			    // below skips them.
			    arrayTmp = regex.Split( cPattern, cPattern.Length);
				for(i=0;i<arrayTmp.Length;i++){
					if (arrayTmp[i].Length>3)
					{
				       pos=int.Parse(arrayTmp[i].Substring(0,2));
			           item=int.Parse(arrayTmp[i].Substring(2,3));
			           if (arrayCanPattern[pos]==null)
			           {
				          arrayCanPattern[pos]= "'"+item +"'";
			           }
			           else
			           {
				          arrayCanPattern[pos]= arrayCanPattern[pos]+",'"+item+"'" ;
			           }
					}
				}
		        resultPattern = "";
		        for(n=1;n<=mlen;n++)
		        {
		          if (arrayCanPattern[n]==null)
		          { 
			        arrayCanPattern[n]="*";
		          }					
		          // Empty slots print as "*". With mlen 3, the tokens 01003 and 03012 give
		          // '3'*'12'.
		          resultPattern=resultPattern+arrayCanPattern[n];
		        }
		        
		        
		        freq=pair.Value;
		        // Support is the count's share of all segments, so 4 of 8 gives 50.
		        freq_pct= (double)freq / segno * 100;
		        freq_pct= Math.Round(freq_pct,2);
 		     	Console.WriteLine(resultPattern + ", Count= "+ string.Format("{0:##0}", freq) + ", Support ="+ freq_pct +"%");
		    }		
		}
	}

}
