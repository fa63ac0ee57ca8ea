/*
 * Selects which of the three IIdField code properties identifies a product.
 */
using System;

namespace Selesto.Enum
{
    public enum ProductIdFields { Code, Code2, Code3 }
}
