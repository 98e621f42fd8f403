/*
 * The stages a parcel goes through while it is opened.
 */
public enum ParcelOpenState
{
    ContainerAdded,
    ParcelItemsAdded
}
