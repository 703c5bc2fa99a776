/*
 * Store pack identifiers, numbered 1 to 5 so zero names no pack.
 */
using System;

namespace RENNOTIA
{
[Serializable]
public enum StorePacks
{
	ID_1 = 1,
	ID_2,
	ID_3,
	ID_4,
	ID_5
}

}
