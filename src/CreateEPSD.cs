/*
 * Reads lines of comma-separated integer items, groups every mlen consecutive non-empty lines into
 * a numbered segment, and records each item with its position in that segment. The constructor
 * runs three steps in a fixed order: it builds the per-segment keys, counts how many segments hold
 * each position-item pair, then keeps the pairs whose count reaches the support threshold. Each
 * step reads the dictionary filled by the step before, and the last step also needs the segment
 * total set by the first.
 */
using System.Collections.Generic;
using System;

namespace PartialPeriodic
{
	public class CreateEPSD

	{
		/// <summary>
		/// Each key is a two-digit position, a three-digit item and the segment number, for example
		/// "010031". The value is the segment number.
		/// </summary>
		Dictionary<string,int> dSeg = new Dictionary<string,int>();
		Dictionary<string,double> dF1= new Dictionary<string,double>();
		/// <summary>
		/// Counts are keyed by the five-character position-item prefix. A full key occurs once per
		/// segment, so each count is the number of segments that hold that item at that position.
		/// </summary>
		Dictionary<string,int> dCount= new Dictionary<string,int>();
		string[] lines;
		int mlen;
		double msup;
		double min_sup;
		int segno;
		
        public CreateEPSD(string[] lines,int mlen,double msup)
        {
        	try{
	         this.lines = lines;
	         this.mlen = mlen;
	         this.msup = msup;
	         CreatePSD();
		     CreateCount();
		     CreateF1();
		     
	        }
	        catch(Exception e)
			{
	       		Console.WriteLine(" Error about generating segments: " + e.ToString());
	       		throw;
			}	
        }
        
        public Dictionary<string,int> getDictSeg()
        { 
	        return dSeg;
        }
        public Dictionary<string,double> getDictF1()
        {
	        return this.dF1;
        }
        
        public Dictionary<string,int> getDictCount()
        {
	        return dCount;
        }
        public int getSegno()
        {
	        
	        return this.segno;
        }
        
        public double getMin_Sup()
        {
	        return this.min_sup;
        }

	        public void CreatePSD()
	        {
		        int k=0;
		        string sKey="";
		        int i=0;
		        int j=0;
		        int lIndex=0;
		        int plen=0;
				string strj; 
				string newLine;
		        
				foreach(string line in lines)
		        {
			        if (line.Length==0)
				        continue;
			        newLine = line;
	
			        //do the segments
			        if (line.Substring(0,1)=="{") // not support "[
			        {
				        newLine = line.Substring(1,(line.Length-2));
				       
			        }
					
			        i=0;

			        j=0;
					
			        lIndex = k%mlen+1;
					
			        if (lIndex==1)
				        segno++;
					
			        do
			        {
				        j++;
				        plen = newLine.IndexOf(",");
				        if (plen >=0)
				        {
				          strj = newLine.Substring(0,plen);
				        }
				        else
				        {
				          strj = newLine.Substring(0) ;
				        }	

				        i=int.Parse(strj);
			        
						 
						 string sthird= string.Format("{0:000}", i); 
						 if (sthird.Length>3 || lIndex>99)
							 throw new FormatException("Item " + strj + " at position " + lIndex + " does not fit the key (items 0-999, positions 1-99)");
						 
						 sKey=string.Format("{0:00}", lIndex) + sthird + segno.ToString();
						 
				
						 // Add throws if the same item repeats on one line, which ends
						 // construction.
						 dSeg.Add(sKey,segno);	
							
				         if (plen>=0)
				        {  
				          newLine = newLine.Substring(plen+1);
				          
				        }		      	        
						
			        } while (plen > 0);
		        k++;
		        }
	        }
	        
        public void CreateCount()
        {
		        string key5;
				foreach(KeyValuePair<string,int> pair in dSeg)
    			{
			     key5 = pair.Key.Substring(0,5);
			     if (dCount.ContainsKey(key5))
			        dCount[key5]=dCount[key5] + 1;
			     else
			        dCount.Add(key5,1);
			    
		        }
	        
        }
        
        public void CreateF1()
        {
	        
	        foreach(KeyValuePair<string,int> pair in dCount)
	        {
		        
		        // The threshold is a percentage of the segment total: msup 50 with 10 segments
		        // gives 5. It is set inside the loop, so it stays 0 when nothing was counted.
		        min_sup = msup / 100 * segno;
		        if (pair.Value >=min_sup) 
		        {
			        dF1.Add(pair.Key,pair.Value);
			        
		        }
		        
	        }


        }

	}		
}
