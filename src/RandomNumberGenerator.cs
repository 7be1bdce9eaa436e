/*
 * Random index helpers for path layout: a draw of distinct integers, a per-frame draw that avoids
 * three used values, and an in-place shuffle of adjacent pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomNumberGenerator
{

    public RandomNumberGenerator()
    { 
    
        
    
    }
     /// <summary>
     /// Waits a frame, then each frame tries up to three draws in 0 to piMaxLimit - 1 until one
     /// differs from all three used values, and writes it to the PathHandler Index on pGameObject;
     /// passing true for pbNumberIsFound means nothing is drawn.
     /// </summary>
     public IEnumerator NumberGenerator(GameObject pGameObject,int piMaxLimit,int piUdsedNo1,int piUdsedNo2,int piUdsedNo3,bool pbNumberIsFound = false)
     {
        yield return null;
         while(!pbNumberIsFound)
         {
             for (int i = 1; i<= 3;i++)
             {
              int iRandNumber = UnityEngine.Random.Range(0,piMaxLimit);

                 if(!(iRandNumber == piUdsedNo1 || iRandNumber == piUdsedNo2 || iRandNumber == piUdsedNo3))
                 {
                     pGameObject.GetComponent<PathHandler>().Index = iRandNumber;
                    pbNumberIsFound = true;
                     break;
                 }
             }
            yield return null;
         }
     }

	/// <summary>
	/// Returns miLength distinct values from piMinLimit to piMaxLimit - 1 by redrawing until it
	/// gets an unseen one, so miLength must not exceed the size of that range or the loop never
	/// ends.
	/// </summary>
	public int[] NumberGenerator(int piMinLimit,int piMaxLimit, int miLength)
	{
		List<int> newNumbers = new List<int>();

		for (int iLoopIndex = 0; iLoopIndex < miLength; iLoopIndex++)
		{
			int Number = UnityEngine.Random.Range(piMinLimit,piMaxLimit);

			if(iLoopIndex == 0)
			{
				newNumbers.Add(Number);
			}
			else
			{
				while(true)
				{
					Number = UnityEngine.Random.Range(piMinLimit,piMaxLimit);

					if(!Search(newNumbers,Number))
					{
						newNumbers.Add(Number);

						break;
					}

				}
			}
		}
		return newNumbers.ToArray();
	}

	private bool Search(List<int> Container ,int number)
	{
		foreach (int i in Container)
		{
			if(i == number)
			{
				return true;
			}
		}
		return false;
	} 

	/// <summary>
	/// Changes the array in place and returns it; each of Length passes swaps one random adjacent
	/// pair, so with five numbers the left index of a pair is 0 to 3.
	/// </summary>
	public int[]NumbersReshuffle(int[] numbers) 
	{ 
		for(int i = 0; i < numbers.Length; i ++)
		{
			int random = UnityEngine.Random.Range(0,1000) % (numbers.Length - 1); 
			
			int temp = numbers[random];
			numbers[random] = numbers[random + 1];
			numbers[random + 1] = temp;
		}
		return numbers;
	} 
}
