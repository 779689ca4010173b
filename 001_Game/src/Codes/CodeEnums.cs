/*
 * Declares the enums of the Codes namespace, each a fixed set of named integer values. Most count
 * up by one from zero, so a field left at its default equals First. ErrorCode jumps to 1000 after
 * First, and Polarity and Format start at 1 instead of 0.
 */
namespace Codes {
    public enum Phase {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
        FourthAlias,
        Fifth,
        FifthAlias,
        Sixth,
    }
}
namespace Codes {
    public enum Level {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
    }
}
namespace Codes {
    public enum Priority {
        First,
        FirstAlias,
        Second,
    }
}
namespace Codes {
    public enum Channel {
        First,
        FirstAlias,
        Second,
    }
}
namespace Codes {
    /// <summary>
    /// Codes.Kind shares its simple name with Models.Kind, so code that imports both namespaces
    /// must qualify which one it means.
    /// </summary>
    public enum Kind {
        First,
        FirstAlias,
        Second,
    }
}
namespace Codes {
    public enum Region {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
    }
}
namespace Codes {
    public enum Stage {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
    }
}
namespace Codes {
    public enum Tier {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
        FourthAlias,
    }
}
namespace Codes {
    /// <summary>
    /// Operation is the longest enum here; counting from zero, Seventh ends at 12.
    /// </summary>
    public enum Operation {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
        Fourth,
        FourthAlias,
        Fifth,
        FifthAlias,
        Sixth,
        SixthAlias,
        Seventh,
    }
}
namespace Codes {
    public enum Category {
        First,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
    }
}
namespace Codes {
    public enum Direction {
        First,
        FirstAlias,
    }
}
namespace Codes {
    /// <summary>
    /// First keeps 0 and FirstAlias is pinned at 1000, so the rest follow on: Second 1001,
    /// SecondAlias 1002, Third 1003, ThirdAlias 1004, with 1 to 999 unnamed.
    /// </summary>
    public enum ErrorCode {
        First,
        FirstAlias = 1000,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
    }
}
namespace Codes {
    public enum State {
        First,
        FirstAlias,
        Second,
        SecondAlias,
    }
}
namespace Codes {
    /// <summary>
    /// Starting at 1 gives FirstAlias the value 2 and leaves 0, the value of default(Polarity),
    /// without a named member.
    /// </summary>
    public enum Polarity {
        First = 1,
        FirstAlias,
    }
}
namespace Codes {
    /// <summary>
    /// Values run from 1 for First to 6 for ThirdAlias, so a Format left at its default of 0
    /// matches no member.
    /// </summary>
    public enum Format {
        First = 1,
        FirstAlias,
        Second,
        SecondAlias,
        Third,
        ThirdAlias,
    }
}
