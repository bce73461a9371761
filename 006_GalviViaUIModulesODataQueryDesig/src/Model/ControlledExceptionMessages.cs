/*
 * Keeps a private list of exception message strings and raises OnMessageAdded after every Add or
 * Clear, passing null event args. The getter returns a new ObservableCollection copy, so changes
 * made to it never reach the stored list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalviVia.UI.Modules.ODataQueryDesigner.Model
{
    public class ControlledExceptionMessages 
    {
        List<string> _exceptionMessages;

        public EventHandler OnMessageAdded;

        public ControlledExceptionMessages()
        {
            _exceptionMessages = new List<string>();
        }

        public ObservableCollection<string> ExceptionMessages
        {
            get
            {
                ObservableCollection<string> newCollection = new ObservableCollection<string>(_exceptionMessages);
                return newCollection;
            }
        }

        public void Add(string message)
        {
            _exceptionMessages.Add(message);
            // The delegate is invoked without a null check, so a handler must be attached before
            // Add or Clear is called.
            OnMessageAdded(this, null);
        }

        public void Clear()
        {
            _exceptionMessages.Clear();
            OnMessageAdded(this, null);
        }
    }
}
