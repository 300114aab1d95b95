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
			int posoit;
			int itemoit;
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
			    arrayTmp = regex.Split( cPattern, cPattern.Length);
				for(i=0;i<arrayTmp.Length;i++){
					if (arrayTmp[i].Length>3)
					{
				       posoit=int.Parse(arrayTmp[i].Substring(0,2));
			           itemoit=int.Parse(arrayTmp[i].Substring(2,3));
			           if (arrayCanPattern[posoit]==null)
			           {
				          arrayCanPattern[posoit]= "'"+itemoit +"'";
			           }
			           else
			           {
				          arrayCanPattern[posoit]= arrayCanPattern[posoit]+",'"+itemoit+"'" ;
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
		          resultPattern=resultPattern+arrayCanPattern[n];
		        }
		        
		        
		        freq=pair.Value;
		        freq_pct= (double)freq / segno * 100;
		        freq_pct= Math.Round(freq_pct,2);
 		     	Console.WriteLine(resultPattern + ", Count= "+ string.Format("{0:##0}", freq) + ", Support ="+ freq_pct +"%");
		    }		
		}
	}

}
