/*
 * Keeps an ordered list of Base_AI references in an array that grows in steps of twenty slots,
 * with arrayIndex counting the used slots. Add grows the buffer when it is full, removals shift
 * later entries down, and Clear only resets the count, leaving old references in the array.
 */
using UnityEngine;

public class AI_ArrayList
{
	public Base_AI[] baseAIArray = new Base_AI[ARRAY_COUNT];
	public int arrayIndex = 0;
	public int addLength = 1;
	public const int ARRAY_COUNT = 20;
	
	public int Count
	{
		get{ return arrayIndex;}
	}
	
	public Base_AI this[int index]
	{
		get{return this.baseAIArray[index];}
		set{this.baseAIArray[index] = value;}
	}
	
	public void Add(Base_AI baseAI)
	{
		// The array is full when the count reaches the current capacity; e.g. the 21st Add finds
		// 20 == 20*1 and grows the array to 40.
		if(arrayIndex == ARRAY_COUNT*addLength)
		{
			addLength++;
			Base_AI[] tempArray = baseAIArray; baseAIArray = new Base_AI[addLength*ARRAY_COUNT];
			for(int i = 0; i < (addLength-1)*ARRAY_COUNT; i++)
				baseAIArray[i] = tempArray[i];
			
		}
		baseAIArray[arrayIndex++] = baseAI;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void AddRange(AI_ArrayList otherArray)
	{
		for(int i = 0; i < otherArray.Count; i++)
		{
			Add(otherArray[i]);
		}
	}
	
	public void Clear()
	{
		arrayIndex = 0;
	}
	
	public void RemoveAt(int index)
	{
		for(int i = index; i < arrayIndex-1; i++)
		{
			baseAIArray[i] = baseAIArray[i+1];
		}
		arrayIndex--;
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
	
	public void RemoveRange(int index, int count)
	{
		// Callers must keep index+count within Count; entries from index+count onward move down by
		// count.
		for(int i = index; i < arrayIndex-count; i++)
		{
			baseAIArray[i] = baseAIArray[i+count];
		}
		arrayIndex-=count; 
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public Base_AI[] ToArray()
	{
		Base_AI[] tempArray = new Base_AI[arrayIndex];
		for(int i = 0; i < arrayIndex; i++)
			tempArray[i] = baseAIArray[i];
		GunshipGameLogShow.Instance.FuncShowLogic();
		return tempArray;
	}
}
