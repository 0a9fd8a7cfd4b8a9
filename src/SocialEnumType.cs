/*
 * Social actions numbered from zero: like, subscribe, follow and the Istagram entry.
 */
using UnityEngine;

public enum SocialEnumType
{
  Like = 0,
  Subscribe = 1,
  Follow = 2,
  Istagram = 3
}
