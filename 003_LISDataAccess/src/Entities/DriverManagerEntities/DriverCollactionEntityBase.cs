/*
* Сущность базового драйвера.
* 
* Атрибуты:
*   IdDriverSomething - ID Something драйвера.
*   Id - идентификатор.
*   Code - код заимстованного типа биоматериала.
*/
namespace LISDataAccess.Entities.DriverManagerEntities
{
    using System;
    using System.Collections.Generic;

    using LISDataAccess.Entities.Base;

    /// <summary>
    /// Сущность базового драйвера.
    ///  </summary>
    public abstract class DriverCollactionEntityBase : BasicEntity, IGroupingEntity, DataAccessBase.ICodedEntity
    {
        /// <summary>
        /// Gets or sets group tag
        /// </summary>
        public GroupingTag GroupTag
        {
            get
            {
                return groupTag;
            }

            set
            {
                groupTag = value;
                OnPropertyChanged(o => GroupTag);
            }
        }

        /// <summary>
        /// Gets or sets Children entities
        /// </summary>
        public List<IGroupingEntity> Children { get; set; }

        /// <summary>
        /// Gets or sets Parent entity
        /// </summary>
        public IGroupingEntity Parent { get; set; }
      

        public void CopyGroupHeader<T>(T from) where T : IGroupingEntity
        {
            // Only the driver-side id is copied; Code and the group data stay as they were.
            if (from is DriverCollactionEntityBase target)
            {
                IdDriverSomething = target.IdDriverSomething;
                return;
            }

            // Any other IGroupingEntity type is rejected.
            throw new ArgumentException("\"from\" have to be DriverCollactionEntityBase");
        }

        /// <summary>
        /// Gets or sets код заимстованного типа биоматериала.
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code = value;
                OnPropertyChanged(o => Code);
            }
        }

        /// <summary>
        /// Gets or sets ID типа biomaterial type драйвера.
        /// </summary>
        public long IdDriverSomething { get; set; }

        private GroupingTag groupTag;

        private string code;
    }

    public abstract class DriverCollactionEntityWithDevice : DriverCollactionEntityBase
    {
        /// <summary>
        /// Gets line device
        /// </summary>
        public DriverDevice Device
        {
            get { return device; }
            set
            {
                // No equality check: every assignment raises a notification.
                device = value;
                OnPropertyChanged(o=>Device);
            }
        }

        private DriverDevice device;
    }
}
