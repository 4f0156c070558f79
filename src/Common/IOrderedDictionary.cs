/*
 * Declares positional insert and remove-at-index operations for a dictionary that keeps its
 * entries in order.
 */
namespace Telerik.WebServices.Common
{
	public interface IOrderedDictionary 
	{
		void Insert(int index, object key, object value);
				
		void RemoveAt(int index);		
	}
}
