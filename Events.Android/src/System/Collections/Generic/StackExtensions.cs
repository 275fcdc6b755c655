/*
 * Adds a non-throwing pop to Stack<T> that reports an empty stack through its return value instead
 * of an exception.
 */
using System.Collections.Generic;

namespace System.Collections.Generic
{
  public static class StackExtensions
  {
    public static bool TryPop<T>(this Stack<T> stack, out T value)
    {
      if (stack.Count > 0)
      {
        value = stack.Pop();
        return true;
      }
      value = default(T);
      return false;
    }
  }
}
