/*
 * Holds a registry subkey, a registry path key and an executable file name as three independent
 * string properties without validation, all null until set.
 */
using System;

namespace Ralsanex.FastReporter.HostApplication.UIConroller
{
    class DataTransfer
    {
        private String registrySubKey;

        private String executableFile;

        private String registryPathKey;

        public DataTransfer() { }


        public String RegistrySubKey
        {
            get { return registrySubKey; }
            set { registrySubKey = value; }
        }

        public String ExecutableFile
        {
            get { return executableFile; }
            set { executableFile = value; }
        }

        public String RegistryPathKey
        {
            get
            {
                return registryPathKey;
            }
            set
            {
                registryPathKey = value;
            }
        }
    }
}
