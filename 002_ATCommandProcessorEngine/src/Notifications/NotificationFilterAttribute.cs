/*
 * Marks a notification handler method with the notification types it wants, and CheckTargetType
 * answers whether a given notification type fits any of them.
 */
using System;
using System.Linq;

namespace ATCommandProcessorEngine.Notifications
{
    /// <summary>
    /// Use this atribute to mark all notification handler methods inside Notification Engine
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class NotificationFilterAttribute : Attribute
    {
        public Type[] InterestedResponses { get; private set; }

        public NotificationFilterAttribute(Type[] interestedResponses)
        {
            InterestedResponses = interestedResponses;
        }

        /// <summary>
        /// With no arguments, the filter lists NotificationObject, so any type assignable to it
        /// passes.
        /// </summary>
        public NotificationFilterAttribute()
        {
            InterestedResponses = new[] { typeof(NotificationObject) };
        }

        public bool CheckTargetType(Type sourceType)
        {
            // A null type is always rejected. Matching works in both directions: a filter naming
            // SimStResponse also passes a plain NotificationObject, because SimStResponse is a
            // subclass of it.
            if (null != sourceType && InterestedResponses.Any(targetType => targetType.IsAssignableFrom(sourceType) || 
                targetType.IsSubclassOf(sourceType) || 
                sourceType.IsSubclassOf(targetType))) 
            {
                return true;
            }

            return false;
        }
    }
}
