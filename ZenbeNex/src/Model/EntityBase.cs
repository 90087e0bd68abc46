/*
 * Empty serializable root for entity classes; it adds no state or behavior.
 */
using System;
using System.Web;

namespace ZenbeNex.Model
{
    /// <summary>
    /// 实体基类
    /// </summary>
    [Serializable()]
    abstract class EntityBase
    {
        public EntityBase()
        {
        }
    }
}
